/*
 * Eases the global time scale into and out of slow motion around a jump and turns named trigger
 * volumes into bike state changes. Triggers set gR.slomoStatus to 1 (slow down) or 3 (speed up)
 * and move bikeData.bikeStatus from riding to airborne to landed. FixedUpdate ramps Time.timeScale
 * and moves slomoStatus on to 2 or 0 when each ramp ends.
 */
using UnityEngine;

[System.Serializable]
public class BikeCollider : MonoBehaviour
{
	
	
	public GestureRecognition gR;
	
	public BikeData bikeData;
	
	public RiderBikeAnims riderBikeScript;

	public float slomoRate;
	
	float slomoSetting;
	
	public int bikeType;
	
	public virtual void Start(){
		
	}
	
	public virtual void FixedUpdate(){
		
	
		
		if(gR.slomoStatus == 1){
			// The slow-motion floor depends on the current stunt's license; values outside 1 to 4
			// leave slomoSetting as it was, which is 0 before anything sets it.
			if(gR.sD.stuntData.stunt[gR.stuntType].license == 1) slomoSetting = 0.25f;
			if(gR.sD.stuntData.stunt[gR.stuntType].license == 2) slomoSetting = 0.35f;
			if(gR.sD.stuntData.stunt[gR.stuntType].license == 3) slomoSetting = 0.45f;
			if(gR.sD.stuntData.stunt[gR.stuntType].license == 4) slomoSetting = 0.6f;
			
			Time.timeScale -= ((1)/1) * slomoRate;
			
			// Example: with slomoRate 0.1 and license 2, the scale falls from 1.0 to 0.4 after six
			// steps; the seventh step gives 0.3, which is clamped to 0.35 and ends the ramp.
			if(Time.timeScale <= slomoSetting){
				Time.timeScale = slomoSetting;
				gR.slomoStatus = 2;	
			}	
		}
		
		if(gR.slomoStatus == 3){
			Time.timeScale += ((1)/1) * slomoRate;
			
			if(Time.timeScale >= 1.0f){
				Time.timeScale = 1.0f;
				gR.slomoStatus = 0;	
			}	
		}
		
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
			gR.slomoStatus = 1;
			if(gR.game.replayStuntStatus == 0)
				gR.musicSfx.FadeDownRaceMusic();
		}
		
		if(other.name == "Fast Trigger"){
			if(bikeType == 1){
				gR.PlayBackUpRider();
				gR.CheckForLandingAudio();
			}
			gR.slomoStatus = 3;	
		}

		if(other.name == "Off Ramp Trigger"){
			if(bikeData.bikeStatus == bikeData.riding)
				bikeData.bikeStatus = bikeData.airborne;
		}

		if(other.name == "Landing Trigger"){
		
			// Riding is accepted as well as airborne, so the bike can be marked landed even when
			// it never became airborne.
			if(bikeData.bikeStatus == bikeData.airborne || bikeData.bikeStatus == bikeData.riding){
		
					print("-->BikeCollider: LANDED! - " + System.DateTime.Now.ToString("h:mm:ss:fff"));

					bikeData.bikeStatus = bikeData.landed;		

			}
		}
		
	}

}
