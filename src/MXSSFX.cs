/*
 * Sets the engine audio pitch from the bike's current speed on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MXSSFX : MonoBehaviour
{
	public BikeData bikeData;

	public AudioClip sfxBikeEngineStart;

	public AudioClip sfxBikeEngineIdle;

	public AudioClip sfxBikeEngineShift;

	public AudioClip sfxBikeEngineRun;

	public AudioSource audioBikeEngine;

	public AudioSource audioBikeRevs;

	public float pitchEngine;
	
	public virtual void Start()
	{
		pitchEngine = 1f;
	}
	
	public virtual void FireEngine()
	{
	}
	
	public virtual void Update()
	{
		// Pitch rises linearly from 1 when the bike is at rest, so a bikeSpeed of 0.5 gives a
		// pitch of 1.5.
		pitchEngine = 1f + this.bikeData.bikeSpeed;
		this.audioBikeEngine.pitch = pitchEngine;
	}
	
	public virtual void OnGUI()
	{
	}
}
