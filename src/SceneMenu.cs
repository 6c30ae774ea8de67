/*
 * Runs the main menu. Init fetches and initializes the buttons, particle systems, audio sources
 * and quit mask, registers the buttons and logo for the show and hide animations, and uses
 * PlayerPrefs to decide whether the lucky wheel button is visible. ShowQuit and HideQuit open and
 * close a quit window, while Update fades its mask in or out and switches mask and window off at
 * the end of a fade-out. PlayMenuParticles starts the light and logo effects and, when the music
 * preference is 0, their sounds.
 */
using UnityEngine;
using System.Collections;
using System;
using TMPro;

[ System.Serializable ]
public class MenuComponents {
	public GameObject _goUnvLogo;
	public GameObject _goBtnPlay;
	public GameObject _goBtnMusic;
	public GameObject _goBtnInstructions;
	public GameObject _goBtnAbout;
	public GameObject _goBtnQuit;
	public GameObject _goBtnLuckyWheel;
	public GameObject _goBtnLuckyWheelLabel;
	public GameObject _goBtnLuckyWheelPS;
	public GameObject _goBtnLuckyWheelGlow;
	public GameObject _goLight;
	public GameObject _goLogo;
	public GameObject _goQuitWindow;
	public GameObject _goQuitMask;
	public GameObject _goBtnQuitYes;
	public GameObject _goBtnQuitNo;
	public GameObject _goQuitLabel;
}

public class SceneMenu : Scene {

	/// <summary>
	/// PUBLIC VARIABLES
	/// </summary>
	public MenuComponents		_components;

	/// <summary>
	/// PRIVATE VARIABLES
	/// </summary>
	private ButtonFuncion			_scrBtnPlay;
	private ButtonFuncion			_scrBtnMusic;
	private ButtonFuncion			_scrBtnInstr;
	private ButtonFuncion			_scrBtnAbout;
	private ButtonFuncion			_scrBtnQuit;
	private ButtonFuncion			_scrBtnQuitYes, _scrBtnQuitNo;
	private ButtonFuncion			_scrBtnLuckyWheel;
	private ParticleSystem		_psLight, _psLogo;
	private AudioSource			_asLogo, _asLight;
	private tk2dSprite			_sprMask;
	private UniversalAVComponents	_scrUnvLogo;
	private bool bFairyAnim = false;
	private bool maskShown = false;
	private Color color;
	/// <summary>
	/// Starts equal to duration, so Update does nothing until ShowQuit or HideQuit resets it to 0.
	/// </summary>
	private float timer = 0.5f;

	//Fade quit game mask
	private float duration = 0.5f;

	/// <summary>
	/// Init Instans components & variables
	/// </summary>
	public override void Init( AppController _controller )
	{
		base.Init( _controller );
	
		initVars();

		initComponents();

		initscripts();

		// Needs _appController, so it runs after base.Init.
		_components._goQuitLabel.GetComponent<TextMeshPro>().text = _appController.GetConfigTexts().getString( 4 );
	}

	private void 				initVars()
	{
		SetReverseAnimation( false );
	}

	private void				initComponents()
	{
		_scrBtnPlay 		= _components._goBtnPlay.GetComponent<ButtonFuncion>();
		_scrBtnMusic 		= _components._goBtnMusic.GetComponent<ButtonFuncion>();
		_scrBtnInstr 		= _components._goBtnInstructions.GetComponent<ButtonFuncion>();
		_scrBtnAbout 		= _components._goBtnAbout.GetComponent<ButtonFuncion>();
		_scrBtnQuit 		= _components._goBtnQuit.GetComponent<ButtonFuncion>();
		_scrBtnQuitYes 		= _components._goBtnQuitYes.GetComponent<ButtonFuncion>();
		_scrBtnQuitNo 		= _components._goBtnQuitNo.GetComponent<ButtonFuncion>();
		_scrBtnLuckyWheel 	= _components._goBtnLuckyWheel.GetComponent<ButtonFuncion>();
		_psLight 			= _components._goLight.GetComponent<ParticleSystem>();
		_psLogo				= _components._goLogo.GetComponent<ParticleSystem>();

		_asLight			= _components._goLight.GetComponent<AudioSource>();
		_asLogo				= _components._goLogo.GetComponent<AudioSource>();

		_sprMask			= _components._goQuitMask.GetComponent<tk2dSprite>();
		color = _sprMask.color;

		// Read with default 0, so a missing key hides the button, its label and its particles;
		// only the value 2 shows them.
		if( PlayerPrefs.GetInt( "firstLuckyWheel", 0 ) != 2 )
		{
			_components._goBtnLuckyWheel.SetActive( false );

			_components._goBtnLuckyWheelLabel.SetActive( false );

			_components._goBtnLuckyWheelPS.SetActive( false );
		}
		else
		{
			_components._goBtnLuckyWheel.SetActive( true );

			_components._goBtnLuckyWheelLabel.SetActive( true );

			_components._goBtnLuckyWheelPS.SetActive( true );
		}

		_scrUnvLogo			= _components._goUnvLogo.GetComponent<UniversalAVComponents>();
	}
	
	private void				initscripts()
	{
		_scrBtnPlay.Init();
		_scrBtnMusic.Init();
		_scrBtnInstr.Init();
		_scrBtnAbout.Init();
		_scrBtnQuit.Init();
		_scrBtnQuitYes.Init();
		_scrBtnQuitNo.Init();
		_scrUnvLogo.Init();
		_scrBtnLuckyWheel.Init();

		// Same refresh as reloadSoundButtonGraphics, which Show, ShowWithDealey and OnEnable
		// repeat.
		_scrBtnMusic.ChangeButtonMusicSprite( _appController.GetMusicController().IsEnableMusic() );

		RegisterAnimationElement( _scrBtnPlay );
		RegisterAnimationElement( _scrBtnMusic );
		RegisterAnimationElement( _scrBtnInstr );
		RegisterAnimationElement( _scrBtnAbout );
		RegisterAnimationElement( _scrBtnQuit );
		RegisterAnimationElement( _scrUnvLogo );

		RegisterAnimationElement( _scrBtnLuckyWheel );

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}

	private void reloadSoundButtonGraphics()
	{
		_scrBtnMusic.ChangeButtonMusicSprite( _appController.GetMusicController().IsEnableMusic() );
	}

	public override void ShowWithDealey( float _fDelay )
	{
		reloadSoundButtonGraphics();

		base.ShowWithDealey( _fDelay );
	}
	
	public override void Show()
	{
		reloadSoundButtonGraphics();

		base.Activate();
		base.Show();
		
		ShowAllElements();
	}
	
	public override void Hide()
	{
        HideAllElements();
		base.Hide();
	}

	public GameObject GetPlayButton()
	{
		return _components._goBtnPlay;
	}

	public void 				PlayMenuParticles()
	{
		_psLight.Play();
		_psLogo.Play();

		// A missing key counts as 0, so the sounds play by default. The light sound starts at once
		// and the logo sound 2.5 seconds later through PlaySound.
		if( PlayerPrefs.GetInt( "music" ) == 0 )
		{
			if( _components._goLogo.activeInHierarchy )
			{
				_asLight.Play();
				StartCoroutine( PlaySound( 2.5f, _asLogo ) );
			}
		}
	}

	IEnumerator PlaySound( float delay, AudioSource audio )
	{
		yield return new WaitForSeconds( delay );
		audio.Play();
	}

	IEnumerator ShowFairy()
	{
        yield return new WaitForSeconds( GetShowTime() + 1f);

		bFairyAnim = false;
	}

	private void OnDisable()
	{
		bFairyAnim = false;
	}

	public void StopAudio()
	{
		_asLight.Stop();
		_asLogo.Stop();
	}

	void Update()
	{
		//Fade quit game mask
		if( _components._goQuitWindow.activeInHierarchy && _components._goQuitMask.activeInHierarchy )
		{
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
					// timer is clamped to exactly duration above, so this equality holds on the
					// last fade-out frame, and mask and window are switched off together.
					if( timer == duration )
					{
						_components._goQuitMask.SetActive( false );
						_components._goQuitWindow.SetActive( false );
					}
				}

			}
		}
	}
	
	public void ShowQuit()
	{
		_components._goQuitMask.SetActive( true );
		_components._goQuitWindow.SetActive( true );

		_components._goQuitWindow.GetComponent<Animation>().Play( "quitMoveUp" );

		maskShown = true;

		timer = 0;
	}

	public void HideQuit()
	{
		// The window is not deactivated here; Update does that when the fade-out ends.
		_components._goQuitWindow.GetComponent<Animation>().Play( "quitMoveDown" );

		maskShown = false;

		timer = 0;
	}

	/// <summary>
	/// Reports maskShown, which ShowQuit sets and HideQuit clears.
	/// </summary>
	public bool IsQuitShown() { return maskShown; }

	private void OnEnable()
	{
		reloadSoundButtonGraphics();
	}
}
