/*
 * Keeps the narrator's six lines in an array that stays empty until SetUpSpeechData fills it.
 */
using UnityEngine;

/// <summary>
/// The narrator's texts, by id.
/// </summary>
[System.Serializable]
public class SpeechData : MonoBehaviour
{
	/// <summary>
	/// Null until SetUpSpeechData runs; an id is its index, 0 to 5.
	/// </summary>
	public string[] speech;

	public virtual void SetUpSpeechData()
	{
		// Each call replaces the whole array with a new one.
		speech = new string[] {
			"Welcome to the arena!",
			"Tap to kick start the bike and ride at the ramp.",
			"In the air, swipe each trick as its icon reaches the marker.",
			"Finish every trick before the bike lands.",
			"Stunt landed! The crowd goes wild.",
			"You crashed. Watch the timing bar and try again."
		};
	}
}
