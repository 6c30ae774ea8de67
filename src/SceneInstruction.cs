/*
 * Shows the instructions screen. Init fetches a back button, a centre element and eleven
 * TextMeshPro labels from the serialized component holder, registers the button and centre element
 * for the show and hide animations, and fills every label from config texts by number. Show and
 * Hide only switch the scene and its registered elements on or off.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Serializable so Unity stores these object references with the scene component; initComponents
/// fetches a component from each GameObject.
/// </summary>
[ System.Serializable ]
public class InstructionComponents
{
	public GameObject _goBtnBack;
	public GameObject _goUnvCenter;
	public GameObject _goFntTitle;
	public GameObject _goFntAim;
	public GameObject _goFntAimDesc;
	public GameObject _goFntControls;
	public GameObject _goFntControlsDesc;
	public GameObject _goFntDestroy;
	public GameObject _goFntDestroyDesc;
	public GameObject _goFntRandom;
	public GameObject _goFntRandomDesc;
	public GameObject _goFntMove;
	public GameObject _goFntMoveDesc;
}

public class SceneInstruction : Scene
{
	public InstructionComponents _components;

	private ButtonFuncion _scrBtnBack;
	private UniversalAVComponents _scrUnvCenter;
	private TextMeshPro _fntTitle, _fntAim, _fntAimDesc, _fntControls, _fntControlsDesc;
	private TextMeshPro _fntDestroy, _fntDestroyDesc, _fntMove, _fntMoveDesc, _fntRandom, _fntRandomDesc;

	public override void Init(AppController _controller)
	{
		// Order matters: setTexts runs last because it writes into labels that initComponents
		// fetched, and base.Init comes first since the later steps read _appController.
		base.Init(_controller);

		initVars();

		initComponents();

		initscripts();

		setTexts();
	}

	private void initVars()
	{
		SetReverseAnimation( false );
	}

	private void initComponents()
	{
		_scrBtnBack = _components._goBtnBack.GetComponent<ButtonFuncion>();
		_scrUnvCenter = _components._goUnvCenter.GetComponent<UniversalAVComponents>();

		_fntTitle = _components._goFntTitle.GetComponent<TextMeshPro>();

		_fntAim = _components._goFntAim.GetComponent<TextMeshPro>();
		_fntAimDesc = _components._goFntAimDesc.GetComponent<TextMeshPro>();

		_fntControls = _components._goFntControls.GetComponent<TextMeshPro>();
		_fntControlsDesc = _components._goFntControlsDesc.GetComponent<TextMeshPro>();

		_fntDestroy = _components._goFntDestroy.GetComponent<TextMeshPro>();
		_fntDestroyDesc = _components._goFntDestroyDesc.GetComponent<TextMeshPro>();

		_fntMove = _components._goFntMove.GetComponent<TextMeshPro>();
		_fntMoveDesc = _components._goFntMoveDesc.GetComponent<TextMeshPro>();

		_fntRandom = _components._goFntRandom.GetComponent<TextMeshPro>();
		_fntRandomDesc = _components._goFntRandomDesc.GetComponent<TextMeshPro>();
	}

	private void initscripts()
	{
		_scrBtnBack.Init();
		_scrUnvCenter.Init();

		// Only these two elements take part in ShowAllElements and HideAllElements; the labels are
		// not registered.
		RegisterAnimationElement( _scrUnvCenter );
		RegisterAnimationElement( _scrBtnBack );

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}

	private void setTexts()
	{
		// Labels come in heading and description pairs; ids 33 to 38 are the same ones
		// SceneLuckyWheel.SetTexts uses for its reward description.
		_fntTitle.text = _appController.GetConfigTexts().getString( 2 );

		_fntAim.text = _appController.GetConfigTexts().getString( 51 );
		_fntAimDesc.text = _appController.GetConfigTexts().getString( 52 );

		_fntControls.text = _appController.GetConfigTexts().getString( 53 );
		_fntControlsDesc.text = _appController.GetConfigTexts().getString( 54 );

		_fntDestroy.text = _appController.GetConfigTexts().getString( 35 );
		_fntDestroyDesc.text = _appController.GetConfigTexts().getString( 36 );
								
		_fntMove.text = _appController.GetConfigTexts().getString( 33 );
		_fntMoveDesc.text = _appController.GetConfigTexts().getString( 34 );

		_fntRandom.text = _appController.GetConfigTexts().getString( 37 );
		_fntRandomDesc.text = _appController.GetConfigTexts().getString( 38 );
	}

	public override void Show()
	{
		// The scene is activated before its elements start showing; in Hide the elements start
		// hiding before base.Hide runs.
		base.Activate();
		base.Show();
		
		ShowAllElements();
	}
	
	public override void Hide()
	{
        HideAllElements();
		base.Hide();
	}


}
