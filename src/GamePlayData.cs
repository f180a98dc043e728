using UnityEngine;

/// <summary>
/// The state of play that the scene's scripts share.
/// </summary>
[System.Serializable]
public class GamePlayData : MonoBehaviour
{
	// Game modes, in the order play moves through them: the scripts compare them with < and >=.
	public int GM_SCREENS = 0;
	public int GM_IDLE = 1;
	public int GM_INPLAY = 2;
	public int GM_INAIR = 3;
	public int GM_LANDED = 4;
	public int GM_RESULTS = 5;

	public int gameMode;

	public int stuntType;

	// 0 live run, 1 to 4 the replay's steps, 10 replay finished.
	public int replayStuntStatus;

	public int replayCamFarStatus;

	// 0 waiting for a tap, 5 kick start, 6 riding.
	public int startBikeUp;

	public bool displayRestartBtn;

	// 0 idle, 1 pressed, 2 photo taken.
	public int cameraButtonDown;

	// 1 lets a finished run be replayed.
	public int allowRecording = 1;

	// 2 a live run was recorded and can be replayed.
	public int isRecording;

	public int stopRecordingStatus;

	public int startTimingBar;

	public bool showSelectStuntScreen;

	public bool showSelectStuntPlayBtn;
}
