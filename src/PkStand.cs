/*
 * Animates a stand by showing either groupA[i] or groupB[i] for each pair at random, every 0.2
 * seconds, or every 0.066 seconds while a Cheer time is still counting down. Select forces one
 * pair to its B side and resets the others to A, until the next random pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PkStand : MonoBehaviour
{
	public int activeSel;

	public List<GameObject> groupA;
	public List<GameObject> groupB;

	/// <summary>
	/// Seconds of fast swapping left; Update lowers it by the frame time until it reaches 0 or
	/// below.
	/// </summary>
	float swapTime;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Swapper(2));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (swapTime > 0)
		{
			swapTime -= Time.deltaTime;
		}
	}

	IEnumerator Swapper(float time)
	{
		// init //
		activeSel = 0;

		float delay = 0.2f;

		while(true)
		{
            if (swapTime > 0)
            {
                delay = 0.066f;
            }
            else
            {
                delay = 0.2f;
            }


			// groupB must be at least as long as groupA; each pair shows exactly one side, picked
			// with 50 percent odds.
			for (int i = 0; i < groupA.Count; i++)
			{
				if (Random.Range (0, 100) < 50)
				{
					groupA[i].SetActive(true);
					groupB[i].SetActive(false);
				}
				else
				{
					groupA[i].SetActive(false);
					groupB[i].SetActive(true);
				}
			}
			yield return new WaitForSeconds(delay);
		}
	}

	/// <summary>
	/// E.g. Cheer(2) gives about 2 seconds of swaps every 0.066 seconds, after which the 0.2 second
	/// pace resumes.
	/// </summary>
	public void Cheer(float time)
	{
		swapTime = time;
	}

	public void Select(GameObject sel)
	{
		for (int i = 0; i < groupA.Count; i++)
		{
			if (groupA[i] == sel)
			{
				groupB[i].SetActive(true);
				groupA[i].SetActive(false);
			}
			else
			{
				// A pair whose B side is sel is left as it is.
				if (groupB[i] == sel)
				{
					
				}
				else
				{
					groupB[i].SetActive(false);
					groupA[i].SetActive(true);
				}
			}
		}
	}
}
