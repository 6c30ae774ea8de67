/*
 * Runs a lucky wheel screen. OnEnable resets scales, the mask, the background, the flags and the
 * window height each time the scene is enabled. SpinWheel then starts the wheel through
 * LuckyWheelController, fades in a mask and hides the spin button. When the result is in, SetTexts
 * shows the won count, description and booster sprite, sets endWheel, and one second later sets
 * closeWheel, which outside code reads through GetCloseWheel and clears through SetCloseWheel.
 * Update runs the same mask fade as the pause scene, driven by maskShown and timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[ System.Serializable ]
public class LuckyWheelComponents
{
	public GameObject			_goMainLabel;
	public GameObject			_goBtnSpin;
	public GameObject			_goBtnSpinLabel;
	public GameObject			_goWheel;
	public GameObject			_goWindow;
	public GameObject			_goParticles;
	public GameObject			_goMask;
	public GameObject			_goBackground;
	public GameObject			_goWholeWheel;
	public GameObject			_goWinWindow;
	public GameObject			_goTopLabel;
	public GameObject			_goCount;
	public GameObject			_goBooster;
	public GameObject			_goDesc;
	public GameObject			_goWindowSprite;
	public GameObject			_goFirstSpinText;
	public GameObject			_goGlow;
	public GameObject			_goKura;
}

public class SceneLuckyWheel : Scene
{
	public LuckyWheelComponents _components;

	private LuckyWheelController _scrLuckyWheelController;
	/// <summary>
	/// Set by SetTexts once a result is shown; while it is true SpinWheel does nothing, so the
	/// wheel cannot spin twice.
	/// </summary>
	private bool endWheel = false;
	/// <summary>
	/// Becomes true one second after SetTexts, through the CloseWheel coroutine.
	/// </summary>
	private bool closeWheel = false;

	private TextMeshPro _txtMainLabel, _txtBtnSpinLabel, _txtTopLabel, _txtCount, _txtDesc, _txtFirstSpin;
	private tk2dSprite _tk2dSprBackground;
	private tk2dSprite _tk2dSprBooster;
	private tk2dSprite _sprMask;
	private tk2dSlicedSprite _tk2dSprWindow;
	private ParticleSystem _psParticles;
	private ButtonFuncion _scrBtnSpin;
	private UniversalAVComponents _scrUnvWindow;
	private bool maskShown = false;
	private float timer = 0;
	private Color color;

	private float duration = 0.5f;

	public override void Init( AppController _controller )
	{
		base.Init( _controller );

		initVars();

		initComponents();

		initScripts();

		_txtMainLabel.text = _appController.GetConfigTexts().getString( 30 );
		_txtBtnSpinLabel.text = _appController.GetConfigTexts().getString( 31 );
		_txtTopLabel.text = _appController.GetConfigTexts().getString( 46 );
		_txtFirstSpin.text = _appController.GetConfigTexts().getString( 48 );

		// Read after the components are fetched so the fade keeps the mask's own RGB.
		color = _sprMask.color;
	}

	private void initVars()
	{
		SetReverseAnimation( false );
	}

	private void initComponents()
	{
		_scrLuckyWheelController = _components._goWheel.GetComponent<LuckyWheelController>();
		_scrBtnSpin = _components._goBtnSpin.GetComponent<ButtonFuncion>();

		_txtMainLabel = _components._goMainLabel.GetComponent<TextMeshPro>();
		_txtBtnSpinLabel = _components._goBtnSpinLabel.GetComponent<TextMeshPro>();
		_txtTopLabel = _components._goTopLabel.GetComponent<TextMeshPro>();
		_txtCount = _components._goCount.GetComponent<TextMeshPro>();
		_txtDesc = _components._goDesc.GetComponent<TextMeshPro>();
		_txtFirstSpin = _components._goFirstSpinText.GetComponent<TextMeshPro>();

		_tk2dSprBooster = _components._goBooster.GetComponent<tk2dSprite>();

		_tk2dSprWindow = _components._goWindowSprite.GetComponent<tk2dSlicedSprite>();

		_psParticles = _components._goParticles.GetComponent<ParticleSystem>();
		_tk2dSprBackground = _components._goBackground.GetComponent<tk2dSprite>();
		_sprMask = _components._goMask.GetComponent<tk2dSprite>();
		_scrUnvWindow = _components._goWindow.GetComponent<UniversalAVComponents>();
	}

	private void initScripts()
	{
		_scrBtnSpin.Init();
		_scrUnvWindow.Init();

		RegisterAnimationElement( _scrUnvWindow );

		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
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

	private void OnEnable()
	{
		_components._goBtnSpin.transform.localScale = Vector3.one;
		// The window and glow are collapsed to zero scale on X and Y, while the whole wheel starts
		// at 0.8.
		_components._goWholeWheel.transform.localScale = new Vector3( 0.8f, 0.8f, 1 );
		_components._goWindow.transform.localScale = new Vector3( 0, 0, 1 );
		_components._goGlow.transform.localScale = new Vector3( 0, 0, 1 );

		_components._goMask.SetActive( false );
		// Before Init the mask sprite and its color are not read yet, so they are read here.
		if( !_sprMask )
		{
			_sprMask = _components._goMask.GetComponent<tk2dSprite>();
			color = _sprMask.color;
		}
		color.a = 0;
		_sprMask.color = color;
		maskShown = false;

		// As with the mask, OnEnable can run before Init has fetched these sprites, so they are
		// fetched here when missing.
		if (!_tk2dSprBackground)
		{
			_tk2dSprBackground = _components._goBackground.GetComponent<tk2dSprite>();
		}

		_tk2dSprBackground.SetSprite( "IMG_pozadie1" );
		endWheel = false;
		closeWheel = false;

		if( !_tk2dSprWindow )
		{
			_tk2dSprWindow = _components._goWindowSprite.GetComponent<tk2dSlicedSprite>();
		}

		// The key is read with default 0. With value 1 the window is 1400 high and shows the first
		// spin text; with any other value it is 1150 high and the text is hidden.
		if( PlayerPrefs.GetInt( "firstLuckyWheel", 0 ) == 1 )
		{
			_tk2dSprWindow.dimensions = new Vector2( _tk2dSprWindow.dimensions.x, 1400 );
			_components._goFirstSpinText.SetActive( true );
		}
		else
		{
			_tk2dSprWindow.dimensions = new Vector2( _tk2dSprWindow.dimensions.x, 1150 );
			_components._goFirstSpinText.SetActive( false );
		}

		// The same reset runs on disable, so the Kura object is back in place and clickable
		// whichever way the scene is entered or left.
		_components._goKura.GetComponent<BoxCollider>().enabled = true;
		_components._goKura.transform.localPosition = new Vector3( -5, -10, -4 );
	}

	private void OnDisable()
	{
		_components._goKura.GetComponent<BoxCollider>().enabled = true;
		_components._goKura.transform.localPosition = new Vector3( -5, -10, -4 );
	}

	/// <summary>
	/// A public iterator runs only when passed to StartCoroutine; calling it alone does nothing,
	/// and PlayEnterAudio works the same way.
	/// </summary>
	public IEnumerator KuriatkoShow( float delay )
	{
		yield return new WaitForSeconds( delay );
		_components._goKura.GetComponent<Animation>().Play( "WheelKuraUp" );
		_components._goKura.GetComponent<Kuriatko>().AnimationRandom();
	}

	public void SpinWheel()
	{
		if( !endWheel )
		{
			_components._goMask.SetActive( true );
			timer = 0;
			maskShown = true;

			// The mask is activated and faded in before the spin starts; the Kura collider is
			// disabled so it takes no clicks during the spin.
			_scrLuckyWheelController.SpinWheel( _components._goWheel );

			_components._goWholeWheel.GetComponent<Animation>().Play();

			_scrBtnSpin.Hide();

			_components._goKura.GetComponent<BoxCollider>().enabled = false;
			_components._goKura.GetComponent<Animation>().Play( "WheelKuraDown" );
		}
	}

	public void SetTexts()
	{
		// Example: a count of 3 shows "3x".
		_txtCount.text = _scrLuckyWheelController.GetCountWon() + "x";

		// Types 0, 1 and 2 each pick a pair of texts and a booster sprite, with the first text
		// wrapped in a TextMeshPro color tag. Any other type leaves the previous description and
		// sprite unchanged.
		if( _scrLuckyWheelController.GetTypeWon() == 0 )
		{
			_txtDesc.text = "<#c087d6>" + _appController.GetConfigTexts().getString( 35 ) + "</color> " + _appController.GetConfigTexts().getString( 36 );
			_tk2dSprBooster.SetSprite( "IMG_barbonus2" );
		}
		else if( _scrLuckyWheelController.GetTypeWon() == 1 )
		{
			_txtDesc.text = "<#c087d6>" + _appController.GetConfigTexts().getString( 33 ) + "</color> " + _appController.GetConfigTexts().getString( 34 );
			_tk2dSprBooster.SetSprite( "IMG_barbonus3" );
		}
		else if( _scrLuckyWheelController.GetTypeWon() == 2 )
		{
			_txtDesc.text = "<#c087d6>" + _appController.GetConfigTexts().getString( 37 ) + "</color> " + _appController.GetConfigTexts().getString( 38 );
			_tk2dSprBooster.SetSprite( "IMG_barbonus1" );
		}

		_tk2dSprBackground.SetSprite( "IMG_pozadie2" );

		_components._goWinWindow.GetComponent<Animation>().Play( "wheelRewardScaleUp" );

		_components._goKura.GetComponent<Animation>().Play( "WheelKuraUp" );
		_components._goKura.GetComponent<Kuriatko>().Animation( 3 );

		endWheel = true;

		// closeWheel lags endWheel by one second through this coroutine.
		StartCoroutine( CloseWheel() );
	}

	IEnumerator CloseWheel()
	{
		yield return new WaitForSeconds( 1 );

		closeWheel = true;
	}

	public bool GetCloseWheel()
	{
		return closeWheel;
	}

	public void PlayParticles()
	{
		_psParticles.Play();
	}

	public IEnumerator PlayEnterAudio( float delay )
	{
		yield return new WaitForSeconds( delay );
		_scrLuckyWheelController.PlayEnterSound();
	}

	/// <summary>
	/// Passing false makes both the spin and the close check available again; the mask object is
	/// switched off at once, and the fade-out restarted here changes only its color.
	/// </summary>
	public void SetCloseWheel( bool end )
	{
		_components._goKura.GetComponent<Animation>().Play( "WheelKuraDown" );

		_components._goMask.SetActive( false );
		maskShown = false;
		timer = 0;

		closeWheel = end;
		endWheel = end;
	}

	void Update()
	{
		// Same fade as in SceneGamePause: alpha runs from 0 to 0.6, or back, over 0.5 seconds
		// while timer counts up.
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
}
