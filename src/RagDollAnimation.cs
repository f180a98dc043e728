using UnityEngine;

/// <summary>
/// Swaps the rider on the bike for a limp ragdoll in a crash, and back.
/// </summary>
[System.Serializable]
public class RagDollAnimation : MonoBehaviour
{
	public GameObject ragdollGO;

	public GameObject riderGO;

	/// <summary>
	/// The rider is back on the bike.
	/// </summary>
	public virtual void Reset()
	{
		ragdollGO.SetActive(false);
		riderGO.SetActive(true);
	}

	/// <summary>
	/// The ragdoll takes the rider's place: mode 0 is a crash in play, 1 a crash in a replay, and
	/// both throw the rider from where he is.
	/// </summary>
	public virtual void TurnOnRagdoll(int mode)
	{
		ragdollGO.transform.position = riderGO.transform.position;
		ragdollGO.transform.rotation = riderGO.transform.rotation;
		riderGO.SetActive(false);
		ragdollGO.SetActive(true);
	}
}
