/// <summary>
/// Exposes application settings (names, versions, security values, several save strings, and editor
/// and device resource paths) as properties that loadConfig fills from a ScriptableObject asset.
/// ConfigManager calls loadConfig before loading anything else, because GameConfig and the text
/// loading read the device paths copied here. Until that call, every property holds its default:
/// null for strings, 0 for the int.
/// </summary>
public class AppConfig : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Reference to the loaded asset; only loadConfig reads it.
    /// </summary>
    private AppConfigData _scrData;
    public int _iSecurity
    {
        get;
        set;
    }
    public string _sApplicationName
    {
        get;
        set;
    }
    public string _sApplicationReleaseVersion
    {
        get;
        set;
    }
    public string _sApplicationBuildVersion
    {
        get;
        set;
    }
    public string _sSecurity
    {
        get;
        set;
    }
    public string _sSecurityVector
    {
        get;
        set;
    }
    public string _sLevelType
    {
        get;
        set;
    }
    public string _sSaveScore
    {
        get;
        set;
    }
    public string _sSaveLevel
    {
        get;
        set;
    }
    public string _sSaveActualStoryLevel
    {
        get;
        set;
    }
    public string _sSaveActualScoreLevel
    {
        get;
        set;
    }
    public string _sPathGameConfigEditor
    {
        get;
        set;
    }
    public string _sPathGameConfigDevice
    {
        get;
        set;
    }
    public string _sPathLevelConfigEditor
    {
        get;
        set;
    }
    public string _sPathLevelConfigDevice
    {
        get;
        set;
    }
    public string _sPathConfigTextsEditor
    {
        get;
        set;
    }
    public string _sPathConfigTextsDevice
    {
        get;
        set;
    }
    public string _sPathLevelsEditor
    {
        get;
        set;
    }
    public string _sPathLevelsDevice
    {
        get;
        set;
    }
    public string _sPathClassicLevelEditor
    {
        get;
        set;
    }
    public string _sPathClassicLevelDevice
    {
        get;
        set;
    }
    public void loadConfig()
    {
        // The Resources path is fixed and relative, with no extension, so the asset must sit at
        // Configs/_configApp under a Resources folder; the as-cast gives null if the asset found
        // there is not an AppConfigData.
        _scrData = UnityEngine.Resources.Load("Configs/_configApp", typeof(AppConfigData)) as AppConfigData;
        _iSecurity = _scrData._iSecurity;
        _sApplicationName = _scrData._sApplicationName;
        _sApplicationReleaseVersion = _scrData._sApplicationReleaseVersion;
        _sApplicationBuildVersion = _scrData._sApplicationBuildVersion;
        _sSecurity = _scrData._sSecurity;
        _sSecurityVector = _scrData._sSecurityVector;
        _sLevelType = _scrData._sLevelType;
        _sSaveScore = _scrData._sSaveScore;
        _sSaveLevel = _scrData._sSaveLevel;
        _sSaveActualStoryLevel = _scrData._sSaveActualStoryLevel;
        _sSaveActualScoreLevel = _scrData._sSaveActualScoreLevel;
        // The asset words these paths the other way round (_sPathConfigGameEditor feeds
        // _sPathGameConfigEditor, and the same holds for the level paths), so renaming either side
        // must keep this pairing; the asset's _sPathConfigApp fields are not copied.
        _sPathGameConfigEditor = _scrData._sPathConfigGameEditor;
        _sPathGameConfigDevice = _scrData._sPathConfigGameDevice;
        _sPathLevelConfigEditor = _scrData._sPathConfigLevelEditor;
        _sPathLevelConfigDevice = _scrData._sPathConfigLevelDevice;
        _sPathLevelsEditor = _scrData._sPathLevelsEditor;
        _sPathLevelsDevice = _scrData._sPathLevelsDevice;
        _sPathClassicLevelEditor = _scrData._sPathClassicLevelEditor;
        _sPathClassicLevelDevice = _scrData._sPathClassicLevelDevice;
        _sPathConfigTextsEditor = _scrData._sPathConfigTextsEditor;
        _sPathConfigTextsDevice = _scrData._sPathConfigTextsDevice;
    }
}
