using UnityEngine;

/// <summary>
/// The 72 tricks, at indices 1 to 72. Each is one to three swipes, coded by the target point each
/// swipe ends on: 2 down, 4 right, 6 up, 8 left, and 1 back to the start, which only follows
/// another swipe.
/// </summary>
[System.Serializable]
public class TrickData : MonoBehaviour
{
	public class Trick
	{
		public int numSwipes;
		public int swipe1;
		public int swipe2;
		public int swipe3;
	}

	public Trick[] trick;

	private int count;

	/// <summary>
	/// The four single swipes come first, then every pair, then every three, until 72 are made. No
	/// swipe repeats the one before it, as the gesture check only sees a new leg when the direction
	/// changes.
	/// </summary>
	public virtual void SetUpTrickData()
	{
		int[] first = { 2, 4, 6, 8 };
		int[] later = { 1, 2, 4, 6, 8 };
		trick = new Trick[73];
		trick[0] = new Trick();
		count = 0;
		foreach (int a in first)
			AddTrick(1, a, 0, 0);
		foreach (int a in first)
			foreach (int b in later)
				if (b != a) AddTrick(2, a, b, 0);
		foreach (int a in first)
			foreach (int b in later)
				foreach (int c in later)
					if (b != a && c != b) AddTrick(3, a, b, c);
	}

	private void AddTrick(int numSwipes, int swipe1, int swipe2, int swipe3)
	{
		if (count >= 72) return;
		count++;
		trick[count] = new Trick();
		trick[count].numSwipes = numSwipes;
		trick[count].swipe1 = swipe1;
		trick[count].swipe2 = swipe2;
		trick[count].swipe3 = swipe3;
	}
}
