/*
 * Selects the button in group that matches the stored PkData.head, one frame after Start.
 */
using UnityEngine;
using System.Collections;

public class PkCharButtonGroup : MonoBehaviour
{
    public PkButtonGroup group;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(LateStart());
    }

    IEnumerator LateStart()
    {
        // Waiting one frame lets the Start of the other objects already in the scene run before
        // the selection.
        yield return 0;
        
        group.Select(PkData.head);
    }

}
