using UnityEngine;

/// <summary>
/// The points each trick's swipe passed through, in GUI coordinates, for the results screen to draw.
/// </summary>
[System.Serializable]
public class TrailData : MonoBehaviour
{
	// Points kept per trick; later points are dropped.
	public int maxPoints = 500;

	public Vector2[] trail1;
	public Vector2[] trail2;
	public Vector2[] trail3;

	public int index1;
	public int index2;
	public int index3;

	public virtual void SetUpTrailData()
	{
		trail1 = new Vector2[maxPoints];
		trail2 = new Vector2[maxPoints];
		trail3 = new Vector2[maxPoints];
		index1 = 0;
		index2 = 0;
		index3 = 0;
	}

	public virtual void addPoint(float x, float y, int trickNumber)
	{
		if (trickNumber == 1 && index1 < trail1.Length) trail1[index1++] = new Vector2(x, y);
		else if (trickNumber == 2 && index2 < trail2.Length) trail2[index2++] = new Vector2(x, y);
		else if (trickNumber == 3 && index3 < trail3.Length) trail3[index3++] = new Vector2(x, y);
	}
}
