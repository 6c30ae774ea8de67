/*
 * AppController wires the screens and the game together. At Start it loads the configs, hands
 * itself to each screen and to the game through Init, and shows the menu. Each button's click
 * comes back through OnButtonClick, which picks an action by comparing the clicked object against
 * every screen's known buttons. Switching screens goes through changeScene: it hides the old
 * screen, remembers it and shows the new one. Some paths call showScene or Hide directly, and
 * those leave the remembered screen unchanged. Update polls the wheel screen to learn when it
 * should return to the menu.
 */
using UnityEngine;

/// <summary>
/// The start of the game: loads the configs, initialises the screens, shows the menu, and routes
/// each button click to what it does.
/// </summary>
public class AppController : MonoBehaviour {

	public bool					_bEnableLogging;

	public SceneMenu			_sceneMenu;
	public SceneInstruction		_sceneInstruction;
	public SceneLevel			_sceneLevel;
	public SceneLuckyWheel		_sceneLuckyWheel;
	public SceneGamePause		_sceneGamePause;
	public Game					_game;
	public GameObject			_goScarabPrefab;

	private ConfigManager		_configManager;
	private MusicController		_musicController;

	/// <summary>
	/// The screen shown last, and the one before it, which Back on the instructions returns to.
	/// </summary>
	private Scene				_scrActual;
	private Scene				_scrPrevious;

	void Start()
	{
		// Copied before any Init below, so that logging is already set while the screens
		// initialise.
		Util._bEnableLogging = _bEnableLogging;

		// The configs and the music sit on this object.
		_configManager = GetComponent<ConfigManager>();
		_musicController = GetComponent<MusicController>();
		// Loaded before the screens' Init calls, so the config getters below already return loaded
		// data by then.
		_configManager.Init();

		_sceneMenu.Init( this );
		_sceneInstruction.Init( this );
		_sceneLevel.Init( this );
		_sceneLuckyWheel.Init( this );
		_sceneGamePause.Init( this );
		_game.Init( this );

		showScene( _sceneMenu );
	}

	void Update()
	{
		// The wheel screen reports when its reward has been on screen long enough.
		if( _scrActual == _sceneLuckyWheel && _sceneLuckyWheel.GetCloseWheel() )
		{
			_sceneLuckyWheel.SetCloseWheel( true );
			changeScene( _sceneLuckyWheel, _sceneMenu );
		}
	}

	public ConfigManager GetConfigManager() { return _configManager; }
	public AppConfig GetConfigApp() { return _configManager._confApp; }
	public GameConfig GetConfigGame() { return _configManager._confGame; }
	public LevelConfig GetConfigLevel() { return _configManager._confLevel; }
	public TextConfig GetConfigTexts() { return _configManager._confText; }
	public MusicController GetMusicController() { return _musicController; }

	private void showScene( Scene _scrScene )
	{
		_scrActual = _scrScene;
		_scrScene.Show();

		// Every time the menu shows, including the return from the pause screen, its particles
		// restart and one more fish is made.
		if( _scrScene == _sceneMenu )
		{
			_sceneMenu.PlayMenuParticles();
			sendScarab();
		}
	}

	private void changeScene( Scene _scrFrom, Scene _scrTo )
	{
		_scrFrom.Hide();
		// Menu audio is stopped only when the menu is the screen being left.
		if( _scrFrom == _sceneMenu )
			_sceneMenu.StopAudio();

		// Instructions opened from the pause screen record the pause screen here, so Back returns
		// to it; opened from the menu, Back returns to the menu.
		_scrPrevious = _scrFrom;
		showScene( _scrTo );
	}

	/// <summary>
	/// One fish swims to the menu's Play button.
	/// </summary>
	private void sendScarab()
	{
		GameObject _goScarab = Instantiate( _goScarabPrefab );
		_goScarab.transform.parent = _sceneMenu.transform;
		_goScarab.GetComponent<RandomScarab>().SetDestination( _sceneMenu.GetPlayButton().transform.localPosition );
	}

	/// <summary>
	/// Called by ButtonFuncion; the About buttons have no screen and do nothing.
	/// </summary>
	public void OnButtonClick( GameObject _goButton )
	{
		MenuComponents _menu = _sceneMenu._components;
		SceneGamePauseComponents _pause = _sceneGamePause._components;

		if( _goButton == _menu._goBtnPlay )
		{
			changeScene( _sceneMenu, _sceneLevel );
			// With no saved level, the preview starts at level 1.
			_sceneLevel.SetViewLevel( PlayerPrefs.GetInt( GetConfigApp()._sSaveLevel, 1 ) );
		}
		else if( _goButton == _menu._goBtnMusic || _goButton == _pause._goBtnMusic )
		{
			_musicController.ChangeMusic();
			_goButton.GetComponent<ButtonFuncion>().ChangeButtonMusicSprite( _musicController.IsEnableMusic() );
		}
		else if( _goButton == _menu._goBtnInstructions || _goButton == _pause._goBtnInstructions )
			changeScene( _scrActual, _sceneInstruction );
		else if( _goButton == _sceneInstruction._components._goBtnBack )
			changeScene( _sceneInstruction, _scrPrevious );
		else if( _goButton == _menu._goBtnQuit )
			_sceneMenu.ShowQuit();
		else if( _goButton == _menu._goBtnQuitNo )
			_sceneMenu.HideQuit();
		else if( _goButton == _menu._goBtnQuitYes )
			Application.Quit();
		else if( _goButton == _menu._goBtnLuckyWheel )
		{
			changeScene( _sceneMenu, _sceneLuckyWheel );
			_sceneLuckyWheel.PlayParticles();
			_sceneLuckyWheel.StartCoroutine( _sceneLuckyWheel.KuriatkoShow( _sceneLuckyWheel.GetShowTime() ) );
			_sceneLuckyWheel.StartCoroutine( _sceneLuckyWheel.PlayEnterAudio( _sceneLuckyWheel.GetShowTime() ) );
		}
		else if( _goButton == _sceneLuckyWheel._components._goBtnSpin )
			_sceneLuckyWheel.SpinWheel();
		else if( _goButton == _sceneLevel._components._goBtnBack )
			changeScene( _sceneLevel, _sceneMenu );
		else if( _goButton == _sceneLevel._components._goBtnPlay )
		{
			// The game starts without changeScene, so _scrActual stays the level screen while the
			// game is on.
			_sceneLevel.Hide();
			_game.StartLevel();
		}
		else if( _goButton == _game._goBtnPause )
		{
			// The same pause button opens the pause screen and closes it again.
			if( _sceneGamePause.IsQuitShown() )
				_sceneGamePause.Hide();
			else
				showScene( _sceneGamePause );
		}
		else if( _goButton == _pause._goBtnRestart || _goButton == _pause._goBtnBack )
		{
			// Remembers which button asked, so that the single Yes can either restart or leave.
			_sceneGamePause.SetRestart( _goButton == _pause._goBtnRestart );
			_sceneGamePause.ShowConfirmationWindow();
		}
		else if( _goButton == _pause._goBtnConfirmNo )
			_sceneGamePause.HideConfirmationWindow();
		else if( _goButton == _pause._goBtnConfirmYes )
		{
			_sceneGamePause.Hide();
			if( _sceneGamePause.IsRestart() )
				_game.StartLevel();
			else
			{
				// The game object is switched off directly and the menu is shown without
				// changeScene, so the remembered screen stays as it was.
				_game.gameObject.SetActive( false );
				showScene( _sceneMenu );
			}
		}
	}
}
