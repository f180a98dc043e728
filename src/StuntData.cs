using UnityEngine;

/// <summary>
/// The 20 stunts, at indices 1 to 20, in four licences of five. Licences 2 to 4 start locked; locks,
/// stars and best scores are kept in PlayerPrefs as licenseLockedN, stuntStarsN and stuntBestScoreN.
/// </summary>
[System.Serializable]
public class StuntData : MonoBehaviour
{
	public class Stunt
	{
		public string name;
		public int license;
		public int locked;
		public int numTricks;
		public int trick1;
		public int trick2;
		public int trick3;
		public float time1;
		public float time2;
		public float time3;
		public int trickDifficulty;
		public float bestScore;
		public int stars;
	}

	public int numStunts = 21;

	public Stunt[] stunt;

	// Seconds each trick's window lasts in the air.
	public float trickTime = 0.6f;

	// When each trick's swipe started, from the start of its window.
	public float trick1StartElapsedTime;
	public float trick2StartElapsedTime;
	public float trick3StartElapsedTime;

	// When each trick's swipe ended, from take-off: the replay performs the trick then.
	public float trick1EndElapsedTime;
	public float trick2EndElapsedTime;
	public float trick3EndElapsedTime;

	/// <summary>
	/// Licence 1 stunts have one trick, licence 2 two, licences 3 and 4 three. Tricks are dealt out
	/// in order from trick 1, so later licences get the longer gestures.
	/// </summary>
	public virtual void SetUpStuntData()
	{
		stunt = new Stunt[numStunts];
		stunt[0] = new Stunt();
		int nextTrick = 1;
		for (int i = 1; i < numStunts; i++)
		{
			Stunt s = new Stunt();
			s.name = "STUNT " + i;
			s.license = (i - 1) / 5 + 1;
			s.locked = PlayerPrefs.GetInt("licenseLocked" + s.license);
			s.numTricks = s.license < 3 ? s.license : 3;
			s.trick1 = nextTrick++;
			if (s.numTricks > 1) s.trick2 = nextTrick++;
			if (s.numTricks > 2) s.trick3 = nextTrick++;
			s.time1 = trickTime;
			s.time2 = trickTime;
			s.time3 = trickTime;
			s.trickDifficulty = s.license;
			s.stars = PlayerPrefs.GetInt("stuntStars" + i);
			s.bestScore = PlayerPrefs.GetFloat("stuntBestScore" + i);
			stunt[i] = s;
		}
	}

	/// <summary>
	/// A first run: only licence 1 is open, and no stunt has stars or a best score.
	/// </summary>
	public virtual void ResetData()
	{
		PlayerPrefs.SetInt("licenseLocked1", 0);
		PlayerPrefs.SetInt("licenseLocked2", 1);
		PlayerPrefs.SetInt("licenseLocked3", 1);
		PlayerPrefs.SetInt("licenseLocked4", 1);
		for (int i = 1; i < numStunts; i++)
		{
			PlayerPrefs.SetInt("stuntStars" + i, 0);
			PlayerPrefs.SetFloat("stuntBestScore" + i, 0);
		}
		SetUpStuntData();
	}
}
