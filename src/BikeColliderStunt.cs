/*
 * Handles triggers for the stunt-select bike. The take-off trigger starts the rider's approach,
 * the off-ramp trigger turns riding into airborne, and the landing trigger turns airborne into
 * landed and puts Time.timeScale back to 1. The slow-motion triggers are matched but do nothing.
 */
using UnityEngine;

[System.Serializable]
public class BikeColliderStunt : MonoBehaviour
{
	
	
	
	
	public BikeData bikeData;
	
	public RiderBikeAnims riderBikeScript;
	
	public float slomoRate;
	
	public int bikeType;
	
	public virtual void Start(){
		
	}
	
	public virtual void FixedUpdate(){
		
		
	}
	
	
	public virtual void OnCollisionStay(Collision other){
		
	}
	
	public virtual void OnCollisionExit(Collision other){
	}
	
	public virtual void OnTriggerExit(Collider other){
	}
	
	public virtual void OnTriggerEnter(Collider other){
		
		if(other.name == "Take Off Air"){
			riderBikeScript.Approach();
		}
		
		if(other.name == "Slo Mo Trigger"){
		}
		
		if(other.name == "Fast Trigger"){
		}
		
		if(other.name == "Off Ramp Trigger"){
			if(bikeData.bikeStatus == bikeData.riding)
				bikeData.bikeStatus = bikeData.airborne;
		}
		
		if(other.name == "Landing Trigger"){
			
			// Unlike BikeCollider, only an airborne bike is marked landed here; a riding bike is
			// not.
			if(bikeData.bikeStatus == bikeData.airborne ){
				
				bikeData.bikeStatus = bikeData.landed;
				Time.timeScale = 1.0f;
				
			}
		}
		
		
		
	}
	
	
}
