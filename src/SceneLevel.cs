/*
 * Shows a level preview. SetViewLevel records the chosen level in TmpData, rewrites the title from
 * it and hands the loaded level to a QuickViewController on the same GameObject, which Init binds
 * to this scene.
 */
using UnityEngine;
using TMPro;

[ System.Serializable ]
public class SceneLevelComponents
{
	public GameObject			_goBtnBack;
	public GameObject			_goBtnPlay;
	public GameObject       	_goFntTitle;
	public GameObject			_goUnvWindow;
}
public class SceneLevel : Scene {

	/// <summary>
	/// PUBLIC VARIABLES
	/// </summary>
	public SceneLevelComponents	_components;

	/// <summary>
	/// PRIVATE VARIABLES
	/// </summary>
	private ButtonFuncion		_scrBtnBack;
	private ButtonFuncion		_scrBtnPlay;
	private TextMeshPro			_fntLevelTitle;
	private UniversalAVComponents	_scrUnvWindow;
	private QuickViewController	_scrQuickViewController;

	/// <summary>
	/// Init Instans components & variables
	/// </summary>
	public override void Init( AppController _controller )
	{
		base.Init( _controller );
	
		initVars();

		initComponents();

		initScripts ();
	}

	private void					initVars()
	{
		SetReverseAnimation( false );
	}

	private void					initComponents()
	{
		// Taken from this GameObject rather than from the component holder, and initialized with
		// this scene in initScripts.
		_scrQuickViewController	= GetComponent< QuickViewController >();
		_scrBtnBack 			= _components._goBtnBack.GetComponent<ButtonFuncion>();
		_scrBtnPlay 			= _components._goBtnPlay.GetComponent<ButtonFuncion>();
		_fntLevelTitle 			= _components._goFntTitle.GetComponent<TextMeshPro>();
		_scrUnvWindow			= _components._goUnvWindow.GetComponent<UniversalAVComponents>();
	}

	void			initScripts()
	{
		_scrBtnBack.Init();
		_scrBtnPlay.Init();
		_scrUnvWindow.Init();

		_scrQuickViewController.Init( this );

		RegisterAnimationElement( _scrBtnBack );
		RegisterAnimationElement( _scrUnvWindow );
		RegisterAnimationElement( _scrBtnPlay );
		
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}

	/// <summary>
	/// FUNCTIONS
	/// </summary>
	
	public void			SetViewLevel( int _iTmpLevel )
	{
		// Example: level 7 stores id 7 and the path "Stage_00/levels7", and that same path is
		// loaded for the preview with false as the second argument.
		TmpData._iLevelId		= _iTmpLevel;
		TmpData._sLevelPath 	= "Stage_00/levels" + _iTmpLevel;

		reloadTitle( _iTmpLevel );
		_scrQuickViewController.Show( _appController.GetConfigManager().loadLevelWithPath( "Stage_00/levels" + _iTmpLevel, false) );
	}
	
	private void 		reloadTitle( int _iLevelNum )
	{
		// Reads TmpData._iLevelId, set just before by SetViewLevel, giving text 5, a space and the
		// level number.
		_fntLevelTitle.text = _appController.GetConfigTexts().getString( 5 ) + " " + TmpData._iLevelId;
	}

	public override void Show()
	{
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
