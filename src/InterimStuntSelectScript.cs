/*
 * Paints a full-screen black texture with a loading label centred on it, then loads the
 * StuntSelectNew scene.
 */
using System;
using UnityEngine;

[Serializable]
public class InterimStuntSelectScript : MonoBehaviour
{
	public Texture loadingText;
	
	public Texture blackout;
	
	public float scaleFactorX;
	
	public float scaleFactorY;
	
	public int count;
	
	public virtual void Start()
	{
		scaleFactorX = Screen.width / 1024f;
		scaleFactorY = Screen.height / 768f;
		count = 0;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void screenOut()
	{
		// Counts OnGUI calls, which can arrive several per frame, and starts the load once count
		// reaches 6.
		count++;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackout);
		GUI.DrawTexture(new Rect((Screen.width / 2) - (193.25f * scaleFactorX), (Screen.height / 2) - (29 * scaleFactorX), 386.5f * scaleFactorX, 58 * scaleFactorX), loadingText);
		if (5 < count)
		{
			print("XXXXXXX<= INTERIM STUNT SELECT =>XXXXXXX");
			Application.LoadLevel("StuntSelectNew");
		}
	}
	
	public virtual void OnGUI()
	{
		screenOut();
	}
}
