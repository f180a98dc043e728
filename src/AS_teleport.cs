/*
 * Moves Player-tagged colliders entering this trigger to teleportHere, or loads scene 0 when
 * flagged.
 */
using UnityEngine;

public class AS_teleport : MonoBehaviour {

	public GameObject teleportHere;
	public bool backToMainMenu;

	void OnTriggerEnter(Collider other) {
		Debug.Log ("triggered");

		// Fires for any collider, before the tag check.
		if(backToMainMenu == true)
			Application.LoadLevel(0);
		
		if (other.CompareTag("Player"))
		{
			other.transform.position = teleportHere.transform.position;
			Debug.Log ("player triggered...");
		}
	}
}
