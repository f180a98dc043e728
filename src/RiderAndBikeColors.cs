using UnityEngine;

/// <summary>
/// The four colour schemes of rider and bike, one for each licence unlocked. The saved scheme is
/// "mxscolor", 1 to 4.
/// </summary>
[System.Serializable]
public class RiderAndBikeColors : MonoBehaviour
{
	// The rider and bike dressed in each scheme; only the saved one is shown.
	public GameObject[] colorSchemeGO;

	// The schemes as pictures, which the Lite main menu draws.
	public Texture rider01;
	public Texture rider02;
	public Texture rider03;
	public Texture rider04;

	public virtual void SetColorsBike()
	{
		int scheme = PlayerPrefs.GetInt("mxscolor");
		for (int i = 0; i < colorSchemeGO.Length; i++)
			colorSchemeGO[i].SetActive(i == scheme - 1);
	}
}
