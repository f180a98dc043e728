/*
 * Plays particleImage as a looping flipbook drawn 256x256 at screen centre, advancing one frame
 * once more than 0.082 seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class ParticleTest : MonoBehaviour
{
	public Texture[] particleImage;
	public int index;
	public float elapsedTime;
	
	public virtual void Start() 
	{
		
	}
	
	public virtual void Update() 
	{
		elapsedTime = elapsedTime + Time.deltaTime;
		
		if (elapsedTime > 0.082f)
		{
			index++;
			elapsedTime = 0;
			// Wraps back to the first frame after the last.
			if (index > particleImage.Length-1) index = 0;
		}
		
	}
	
	public virtual void OnGUI() {
		GUI.DrawTexture(new Rect(Screen.width/2-128, Screen.height/2-128, 256, 256), particleImage[index]);	
	}
}
