/// <summary>
/// Gathers four config components from its own GameObject and loads them in a fixed order. App
/// settings load first, because the game settings and the texts both read their resource paths from
/// them. Init must run before loadLevelWithPath or loadTexts, since both dereference _confApp and
/// the other components. Levels load on demand into the one LevelConfig, which is returned on
/// success.
/// </summary>
public class ConfigManager : UnityEngine.MonoBehaviour
{
    public bool _bIsInited = false;
    public AppConfig _confApp
    {
        get;
        set;
    }
    public GameConfig _confGame
    {
        get;
        set;
    }
    public LevelConfig _confLevel
    {
        get;
        set;
    }
    public TextConfig _confText
    {
        get;
        set;
    }
    public ProtectedConfig _configProtected
    {
        get;
        set;
    }
    public void Init()
    {
        initConfigs();
        load();
        _bIsInited = true;
    }
    public void initConfigs()
    {
        // GetComponent looks only on this GameObject, so all four components must sit on the same
        // object; a missing one is only logged, and nothing stops the later calls that use it.
        _confApp = transform.GetComponent<AppConfig>();
        _confGame = transform.GetComponent<GameConfig>();
        _confLevel = transform.GetComponent<LevelConfig>();
        _confText = transform.GetComponent<TextConfig>();
        if (_confApp == null)
        {
            Util.WriteLog(GetType().ToString(), "#initConfigs", "_confApp is null");
        }
        if (_confGame == null)
        {
            Util.WriteLog(GetType().ToString(), "#initConfigs", "_confGame is null");
        }
        if (_confLevel == null)
        {
            Util.WriteLog(GetType().ToString(), "#initConfigs", "_confLevel is null");
        }
        if (_confText == null)
        {
            Util.WriteLog(GetType().ToString(), "#initConfigs", "_confText is null");
        }
    }
    private void load()
    {
        _confApp.loadConfig();
        _confGame.loadConfig(_confApp);
        loadTexts();
    }
    public LevelConfig loadLevelWithPath(string _sPath, bool _bIsClassic)
    {
        Util.WriteLog(GetType().ToString(), "#loadLevelWithPath", _sPath);
        Level lvlData;
        if (_bIsClassic)
        {
            // Classic mode ignores _sPath and always loads the single classic asset.
            lvlData = UnityEngine.Resources.Load<Level>(_confApp._sPathClassicLevelDevice);
        }
        else
        {
            // The name is appended to the device folder path; for example, a prefix of "Levels/"
            // with _sPath "12" gives "Levels/12".
            lvlData = UnityEngine.Resources.Load<Level>(_confApp._sPathLevelsDevice + _sPath);
        }
        _confLevel.loadLevelFromAssetData(lvlData, _confGame);
        if (_confLevel._bLevelWasLoaded)
        {
            // Success is judged by the flag LevelConfig sets; callers all receive the same
            // component instance across loads.
            return _confLevel;
        }
        Util.WriteLog(GetType().ToString(), "#loadLevelWithPath", "Level is NULL (check level path)");
        return null;
    }
    public TextConfig loadTexts()
    {
        TextConfigData scrData = UnityEngine.Resources.Load<TextConfigData>(_confApp._sPathConfigTextsDevice);
        _confText.loadConfig(scrData);
        if (_confText == null)
        {
            Util.WriteLog(GetType().ToString(), "#loadLevelWithPath", "Text is NULL (check level path)");
            return null;
        }
        return _confText;
    }
}
