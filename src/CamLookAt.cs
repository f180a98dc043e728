/*
 * Turns this object every frame to face the target transform.
 */
using UnityEngine;

[System.Serializable]
public class CamLookAt : MonoBehaviour
{ 	
	
	public Transform target;
	
	public virtual void Start(){}
	
	public virtual void Update(){
		
		transform.LookAt(target);
		
	}
}
