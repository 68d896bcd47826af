/*
 * Holds one friend-list row as four display strings: name, rank, score and nationality.
 */
using UnityEngine;

public class PkFriendBox : MonoBehaviour {

	public string name;
	public string rank;
	public string score;
	public string nationality;

	public PkFriendBox(string rank, string name, string score, string nationality) {
		this.rank = rank;
		this.name = name;
		this.score = score;
		this.nationality = nationality;
	}
}
