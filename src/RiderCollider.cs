/*
 * Eases Time.timeScale from the slomoStatus shared on the GestureRecognition component. Status 1
 * lowers it by slomoRate each physics step down to 0.25 and then sets status 2. Status 3 raises it
 * back to 1.0 and then sets status 0. Entering a trigger named "Fast Trigger" sets status 3.
 */
using UnityEngine;

[System.Serializable]
public class RiderCollider : MonoBehaviour
{
	public GestureRecognition gR;
	public float slomoRate;
	
	public virtual void Start() 
	{
		
	}

	public virtual void FixedUpdate () 
	{
		if (gR.slomoStatus == 1)
		{
			Time.timeScale = Time.timeScale - slomoRate;
			if (Time.timeScale <= 0.25f)
			{ 	
				Time.timeScale = 0.25f;
				gR.slomoStatus = 2;
			}
		}
		
		if (gR.slomoStatus == 3)
		{
			Time.timeScale = Time.timeScale + slomoRate;
			if (Time.timeScale >= 1.0f)
			{
				Time.timeScale = 1.0f;
				gR.slomoStatus = 0;
			}
		}
		
		
	}
	
	public virtual void OnCollisionStay(Collision other) {
		
	}

	
	public virtual void OnCollisionExit(Collision other) 
	{
	 
	}
	
	public virtual void OnTriggerExit(Collider other) 
	{
	}
	
	public virtual void OnTriggerEnter(Collider other) 
	{
		if (other.name == "Fast Trigger" ) 
		{
			print("RIDER HIT FAST TRIGGER!!!");
			gR.slomoStatus = 3;
		}
	}
}
