/*
 * Serializable holder of GameObject references for a level selection screen, from buttons and
 * labels to prefabs and an array of level buttons, stored by Unity with the scene.
 */
using UnityEngine;
using TMPro;

[ System.Serializable ]
public class SelectLevelsComponents
{
	public GameObject _goBtnBack;
	public GameObject _goUnvCenter;

	public GameObject _goContent;
	public GameObject _goBtnLevelPrefab;
	public GameObject _goLevelUI;
	public GameObject _goSets;

	public GameObject _goLeftArrowPrefab;
	public GameObject _goRightArrowPrefab;
	public GameObject _goSetPrefab;

	public GameObject _goLabel;

	public GameObject _goButtons;
	public GameObject _goKura;

	public GameObject[] _goBtnLevels;
}
