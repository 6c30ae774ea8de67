/// <summary>
/// Serialized asset holding the raw application settings, which AppConfig.loadConfig copies into
/// its properties from the instance at Configs/_configApp. Editor and device variants of each path
/// sit side by side, and the loading code shown passes the device ones to Resources.Load.
/// </summary>
public class AppConfigData : UnityEngine.ScriptableObject
{
    public int _iSecurity;
    public string _sApplicationName;
    public string _sApplicationReleaseVersion;
    public string _sApplicationBuildVersion;
    public string _sSecurity;
    public string _sSecurityVector;
    public string _sLevelType;
    public string _sSaveScore;
    public string _sSaveLevel;
    public string _sSaveActualStoryLevel;
    public string _sSaveActualScoreLevel;
    public string _sPathConfigAppEditor;
    public string _sPathConfigAppDevice;
    public string _sPathConfigGameEditor;
    public string _sPathConfigGameDevice;
    public string _sPathConfigLevelEditor;
    public string _sPathConfigLevelDevice;
    public string _sPathConfigTextsEditor;
    public string _sPathConfigTextsDevice;
    public string _sPathLevelsEditor;
    public string _sPathLevelsDevice;
    public string _sPathClassicLevelEditor;
    public string _sPathClassicLevelDevice;
}
