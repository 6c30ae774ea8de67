using UnityEngine;

/// <summary>
/// Scene references for the pause screen, set in the Inspector.
/// </summary>
[ System.Serializable ]
public class SceneGamePauseComponents
{
	public GameObject _goBtnRestart;
	public GameObject _goBtnMusic;
	public GameObject _goBtnInstructions;
	public GameObject _goBtnAbout;
	public GameObject _goBtnBack;
	public GameObject _goBtnConfirmYes;
	public GameObject _goBtnConfirmNo;
	public GameObject _goLabel;
	public GameObject _goMask;
	public GameObject _goContent;
	public GameObject _goConfirmWindow;
	public GameObject _goConfirmLabel;
}
