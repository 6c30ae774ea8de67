/*
 * Runs a pause overlay. Init fetches the buttons, label, mask sprite and logo element and
 * initializes them. Show or ShowWithDealey then bring the overlay up while Update fades the mask's
 * alpha between 0 and 0.6 over half a second. Two shared fields drive the fade: maskShown picks
 * its direction and timer counts up to duration, so every entry point that changes direction also
 * resets timer to 0. A restart flag set from outside picks the confirmation text, and the
 * confirmation window is deactivated only after its slide-down animation stops.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class SceneGamePause : Scene {

	public SceneGamePauseComponents	_components;

	private ButtonFuncion		_scrBtnRestart;
	private ButtonFuncion		_scrBtnMusic;
	private ButtonFuncion		_scrBtnInstr;
	private ButtonFuncion		_scrBtnAbout;
	private ButtonFuncion		_scrBtnBack;
	private ButtonFuncion		_scrBtnConfirmYes, _scrBtnConfirmNo;
	private TextMeshPro			_txtLabel;
	private tk2dSprite			_sprMask;
	/// <summary>
	/// Set by SetRestart; ShowConfirmationWindow reads it to choose between text 1 and text 3.
	/// </summary>
	private bool				restart;
	private UniversalAVComponents _scrUnvLogo;
	private bool				maskShown = false;

	private float timer = 0;
	/// <summary>
	/// Working copy of the mask color; only its alpha changes before it is written back to the
	/// sprite.
	/// </summary>
	private Color color;

	private float duration = 0.5f;

	/// ---------------------------------------------------------------------------

	/// <summary>
	/// Init Instans components & variables
	/// </summary>
	public override void Init( AppController _controller )
	{
		// base.Init comes first because the later steps read _appController, and components are
		// fetched before initscripts calls Init on them.
		base.Init( _controller );
	
		initVars();

		initComponents();

		initscripts ();
	}

	private void 				initVars()
	{
		SetReverseAnimation( false );
	}

	private void				initComponents()
	{
		_scrBtnRestart	= _components._goBtnRestart.GetComponent<ButtonFuncion>();
		_scrBtnMusic	= _components._goBtnMusic.GetComponent<ButtonFuncion>();
		_scrBtnInstr	= _components._goBtnInstructions.GetComponent<ButtonFuncion>();
		_scrBtnAbout	= _components._goBtnAbout.GetComponent<ButtonFuncion>();
		_scrBtnBack		= _components._goBtnBack.GetComponent<ButtonFuncion>();
		_scrBtnConfirmYes = _components._goBtnConfirmYes.GetComponent<ButtonFuncion>();
		_scrBtnConfirmNo = _components._goBtnConfirmNo.GetComponent<ButtonFuncion>();
		_txtLabel		= _components._goLabel.GetComponent<TextMeshPro>();
		_sprMask		= _components._goMask.GetComponent<tk2dSprite>();
		// Keeps the sprite's own RGB so the fade changes alpha only.
		color = _sprMask.color;

		_scrUnvLogo		= _components._goContent.GetComponent<UniversalAVComponents>();
	}
	
	private void				initscripts()
	{
		_txtLabel.text	= _appController.GetConfigTexts().getString( 50 );
		
		_scrBtnRestart.Init();
		_scrBtnMusic.Init();
		_scrBtnInstr.Init();
		_scrBtnAbout.Init();
		_scrBtnBack.Init();
		_scrBtnConfirmYes.Init();
		_scrBtnConfirmNo.Init();
		_scrUnvLogo.Init();
		
		// Matches the music button graphic to the current music state; Show and ShowWithDealey
		// repeat this because the state can change while the scene is hidden.
		_scrBtnMusic.ChangeButtonMusicSprite( _appController.GetMusicController().IsEnableMusic() );
		
		RegisterAnimationElement( _scrUnvLogo );
	
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}

	private void reloadSoundButtonGraphics()
	{
		_scrBtnMusic.ChangeButtonMusicSprite( _appController.GetMusicController().IsEnableMusic() );
	}

	public override void ShowWithDealey( float _fDelay )
	{
		maskShown = true;
		timer = 0;
		
		reloadSoundButtonGraphics();

		base.ShowWithDealey( _fDelay );
	}
	
	public override void Show()
	{
		maskShown = true;

		timer = 0;
		
		reloadSoundButtonGraphics();

		base.Activate();
		base.Show();
		
		ShowAllElements();
	}

	public override void Hide()
	{
		maskShown = false;
		
		timer = 0;

        HideAllElements();
		base.Hide();
	}
	
	public void SetRestart(bool restart)
	{
		this.restart = restart;
	}
	
	public bool IsRestart()
	{
		return restart;
	}

	//Fade quit game mask
	void Update()
	{
		// Once timer reaches duration the block is skipped, so nothing happens until a show or
		// hide resets timer. Example: 0.2 s in, t = 0.4, so alpha is 0.24 when fading in and 0.36
		// when fading out; a fade-out always starts from 0.6.
		if( timer < duration )
		{
			timer += Time.deltaTime;
			if( timer > duration )
			{
				timer = duration;
			}
			
			float t = timer / duration;
			
			if( maskShown )
			{
				color.a = Mathf.Lerp( 0f, 0.6f, t );
				_sprMask.color = color;
			}
			else
			{
				color.a = Mathf.Lerp( 0.6f, 0, t );
				_sprMask.color = color;
			}
		}
	}

	public void ShowConfirmationWindow()
	{
		if( restart )
			_components._goConfirmLabel.GetComponent<TextMeshPro>().text = _appController.GetConfigTexts().getString( 1 );
		else
			_components._goConfirmLabel.GetComponent<TextMeshPro>().text = _appController.GetConfigTexts().getString( 3 );
		
		_components._goConfirmWindow.SetActive( true );

		_components._goConfirmWindow.GetComponent<Animation>().Play( "quitMoveUp" );
	}

	public void HideConfirmationWindow()
	{
		_components._goConfirmWindow.GetComponent<Animation>().Play( "quitMoveDown" );

		// The window stays active until the coroutine sees the slide-down animation finish.
		StartCoroutine( DeactivateConfirmWindow() );
	}

	IEnumerator DeactivateConfirmWindow()
	{
		yield return new WaitWhile( () => _components._goConfirmWindow.GetComponent<Animation>().isPlaying );
		_components._goConfirmWindow.SetActive( false );
	}

	public bool IsQuitShown() { return maskShown; }
	/// <summary>
	/// Sets the direction and restarts the fade from its start value.
	/// </summary>
	public void IsMaskShown( bool isShown ) { maskShown = isShown; timer = 0; }
	
	private void OnEnable()
	{
		maskShown = true;

		timer = 0;
		// Before Init the mask sprite and its color are not read yet, so they are read here.
		if( !_sprMask )
		{
			_sprMask = _components._goMask.GetComponent<tk2dSprite>();
			color = _sprMask.color;
		}
		// Alpha starts at 0 so the fade-in set up above begins fully transparent.
		color.a = 0;
		_sprMask.color = color;
		_components._goConfirmWindow.SetActive( false );

		_components._goConfirmWindow.transform.localPosition = new Vector3( 0, -20, -9 );
	}

}
