using UnityEngine;

/// <summary>
/// The game's music and sound effects. Music plays only while the saved musicStatus is 1, and
/// effects only while sfxStatus is 1.
/// </summary>
[System.Serializable]
public class MXSMusicSFX : MonoBehaviour
{
	public AudioSource audioSourceMusic1;

	public AudioSource audioSourceSfx1;

	public AudioSource audioSourceBike1;

	public AudioClip sndMusicMainMenu;
	public AudioClip sndMusicRace;
	public AudioClip sndMusicReplay;
	public AudioClip sndMusicStuntSelect;

	public AudioClip sndMainMenu;
	public AudioClip sndTransition;
	public AudioClip sndBtnGo;
	public AudioClip sndBtnSelect;
	public AudioClip sndCrowdFail;
	public AudioClip sndBikeIdle;
	public AudioClip sndBikeStartOff;

	// Volume lost per second while fading.
	public float fadeSpeed = 2f;

	// The music's volume under the slow-motion part of a stunt.
	public float fadeDownVolume = 0.3f;

	private int musicStatus;

	private int sfxStatus;

	private bool fadingOutAll;

	private float musicVolumeTarget = 1f;

	public virtual void Awake()
	{
		musicStatus = PlayerPrefs.GetInt("musicStatus");
		sfxStatus = PlayerPrefs.GetInt("sfxStatus");
	}

	public virtual void Update()
	{
		float step = fadeSpeed * Time.deltaTime;
		if (fadingOutAll)
		{
			FadeSource(audioSourceMusic1, 0, step);
			FadeSource(audioSourceSfx1, 0, step);
			FadeSource(audioSourceBike1, 0, step);
		}
		else
			FadeSource(audioSourceMusic1, musicVolumeTarget, step);
	}

	private void FadeSource(AudioSource source, float target, float step)
	{
		if (source.volume > target)
		{
			source.volume -= step;
			if (source.volume < target) source.volume = target;
		}
	}

	private void PlayMusic(AudioClip clip)
	{
		if (musicStatus != 1) return;
		fadingOutAll = false;
		musicVolumeTarget = 1f;
		audioSourceMusic1.clip = clip;
		audioSourceMusic1.loop = true;
		audioSourceMusic1.volume = 1f;
		audioSourceMusic1.Play();
	}

	private void PlaySound(AudioSource source, AudioClip clip, bool loop)
	{
		if (sfxStatus != 1) return;
		source.clip = clip;
		source.loop = loop;
		source.volume = 1f;
		source.Play();
	}

	public virtual void PlayMainMenuMusic() { PlayMusic(sndMusicMainMenu); }

	public virtual void PlayRaceMusic() { PlayMusic(sndMusicRace); }

	public virtual void PlayReplayMusic() { PlayMusic(sndMusicReplay); }

	public virtual void PlayStuntSelectMusic() { PlayMusic(sndMusicStuntSelect); }

	public virtual void PlayMainMenu() { PlaySound(audioSourceSfx1, sndMainMenu, false); }

	public virtual void PlayTransition() { PlaySound(audioSourceSfx1, sndTransition, false); }

	public virtual void PlayButtonGo() { PlaySound(audioSourceSfx1, sndBtnGo, false); }

	public virtual void PlayButtonSelect() { PlaySound(audioSourceSfx1, sndBtnSelect, false); }

	public virtual void PlayCrowdFail() { PlaySound(audioSourceSfx1, sndCrowdFail, false); }

	public virtual void PlayBikeIdle() { PlaySound(audioSourceBike1, sndBikeIdle, true); }

	public virtual void PlayBikeStartOff() { PlaySound(audioSourceBike1, sndBikeStartOff, false); }

	/// <summary>
	/// Every source fades to silence, as a scene is left.
	/// </summary>
	public virtual void FadeOutAll()
	{
		fadingOutAll = true;
	}

	/// <summary>
	/// The music fades down under the slow-motion part of a stunt, until music is played again.
	/// </summary>
	public virtual void FadeDownRaceMusic()
	{
		musicVolumeTarget = fadeDownVolume;
	}
}
