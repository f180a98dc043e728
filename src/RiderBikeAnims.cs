using UnityEngine;

/// <summary>
/// Plays the named clips of the rider and the bike, which share their clip names.
/// </summary>
[System.Serializable]
public class RiderBikeAnims : MonoBehaviour
{
	public Animation riderRagdollAnim;

	public Animation bikeAnim;

	public MXSMusicSFX musicSfx;

	private bool kickStarting;

	private bool celebrating;

	// The trick clip playing in the air, or "" when none is.
	private string stuntSection = "";

	public virtual void Update()
	{
		// The approach follows the kick start's clip: MXSBikeControl waits for it to begin the run.
		if (kickStarting && !riderRagdollAnim.IsPlaying("Kick Start"))
		{
			kickStarting = false;
			PlayBoth("Speed 1 Approach");
		}
		// The excellent landing's celebration runs in two parts.
		if (celebrating && !riderRagdollAnim.IsPlaying("Celebrate 2a"))
		{
			celebrating = false;
			PlayBoth("Celebrate 2b");
		}
	}

	private void PlayBoth(string clip)
	{
		riderRagdollAnim.Play(clip);
		bikeAnim.Play(clip);
	}

	public virtual void IdleRevving()
	{
		kickStarting = false;
		celebrating = false;
		stuntSection = "";
		PlayBoth("Idle before Kick Start");
	}

	public virtual void KickStart()
	{
		PlayBoth("Kick Start");
		kickStarting = true;
	}

	public virtual void Approach()
	{
		PlayBoth("Take Off");
	}

	public virtual void Ride()
	{
		PlayBoth("Speed 1 Approach");
	}

	public virtual void StopRide()
	{
		PlayBoth("Stop");
	}

	/// <summary>
	/// 0 a plain landing, 1 a good stunt, 2 an excellent one.
	/// </summary>
	public virtual void Landed(int result)
	{
		stuntSection = "";
		if (result == 0)
			PlayBoth("Land");
		else if (result == 1)
			PlayBoth("Celebrate 1");
		else
		{
			PlayBoth("Celebrate 2a");
			celebrating = true;
		}
	}

	/// <summary>
	/// Performs one trick of a stunt, live or in the replay alike.
	/// </summary>
	public virtual void PlayStuntSection(int stunt, int trick, bool replay)
	{
		stuntSection = "Stunt " + stunt + " Trick " + trick;
		PlayBoth(stuntSection);
	}

	/// <summary>
	/// Shows the whole of the stunt chosen on the select screens; a call while it plays goes on with it.
	/// </summary>
	public virtual void PlayCompleteStunt()
	{
		string clip = "Stunt " + PlayerPrefs.GetInt("currentStunt");
		if (!riderRagdollAnim.IsPlaying(clip))
			PlayBoth(clip);
	}

	public virtual bool IsMidStunt()
	{
		return stuntSection != "" && riderRagdollAnim.IsPlaying(stuntSection);
	}

	/// <summary>
	/// Called while airborne: once a trick's clip ends the rider holds the riding pose until the next
	/// trick or the landing.
	/// </summary>
	public virtual void CheckIfNeedsToHoldPosition()
	{
		if (stuntSection != "" && !riderRagdollAnim.IsPlaying(stuntSection))
		{
			stuntSection = "";
			PlayBoth("Hold Position");
		}
	}
}
