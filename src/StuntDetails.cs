using UnityEngine;

/// <summary>
/// Holds the stunt and trick tables for the scripts of a scene.
/// </summary>
[System.Serializable]
public class StuntDetails : MonoBehaviour
{
	public StuntData stuntData;

	public TrickData trickData;

	// Awake comes before every Start, so the tables are ready for whichever script reads them first.
	public virtual void Awake()
	{
		trickData.SetUpTrickData();
		stuntData.SetUpStuntData();
	}
}
