// Stand-in for ProFlareBatch, the lens-flare component of a bought asset. Flares are not rendered;
// it only keeps the camera it was switched to.
using UnityEngine;

public class ProFlareBatch : MonoBehaviour
{
	public Camera flareCamera;

	public void SwitchCamera(Camera cam)
	{
		flareCamera = cam;
	}
}
