using UnityEngine;

/// <summary>
/// The bike's state. Status codes are ordered, so ">= airborne" covers landed too.
/// </summary>
[System.Serializable]
public class BikeData : MonoBehaviour
{
	public int stopped = 0;
	public int riding = 1;
	public int airborne = 2;
	public int landed = 3;

	public int bikeStatus;

	public int lastBikeStatus;

	public float bikeSpeed;

	// 0 coasting, 1 throttle held.
	public int bikeThrottle;

	public bool hasLanded;

	// HUD names, by bikeStatus and by bikeThrottle.
	public string[] names = { "STOPPED", "RIDING", "AIRBORNE", "LANDED" };
	public string[] names2 = { "OFF", "ON" };
}
