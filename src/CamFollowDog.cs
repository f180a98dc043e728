/*
 * Copies the target's x and y position onto this object every frame while keeping its own z, so it
 * tracks the target in a fixed plane.
 */
using UnityEngine;

[System.Serializable]
public class CamFollowDog : MonoBehaviour
{ 	


	public Transform cameraTargetGO1;
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		transform.position = new Vector3(cameraTargetGO1.transform.position.x, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, cameraTargetGO1.transform.position.y, transform.position.z);
	}
	
	public virtual void OnGUI(){
		
	}
}
