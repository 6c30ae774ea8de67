/// <summary>
/// Holds gameplay settings (speed, tile size, column and row counts, object and sprite name
/// strings, scales and a shadow colour) for other components to read. loadConfig copies them from a
/// GameConfigData asset, whose Resources path comes from an AppConfig, so AppConfig.loadConfig must
/// run first; ConfigManager keeps that order. The same GameConfig is then handed to LevelConfig
/// when levels load. Members declared as plain public fields are serialized and can be set in the
/// inspector, unlike the auto-properties.
/// </summary>
public class GameConfig : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// loadConfig does not touch this value, so it comes only from the inspector or from other
    /// code.
    /// </summary>
    public bool _bLineControlls = false;
    public float _fHintDelay;
    public string _sGameObjectEscape;
    public string _sGameObjectDownfall;
    public string _sGameObjectClassicBomb;
    public string _sGameObjectVerticalBomb;
    public string _sGameObjectHorizontalBomb;
    public string _sGameObjectSpectrumcBomb;
    public string _sGameObjectName;
    public string _sGameObjectExplosion;
    public string _sGameObjectBox;
    public string _sGameObjectRope;
    /// <summary>
    /// Of the five sequence arrays, loadConfig writes only _iGameObjChestSequence; the other four
    /// keep whatever was serialized on the component.
    /// </summary>
    public int[] _iGameObjClassicSequence;
    public int[] _iGameObjCrossSequence;
    public int[] _iGameObjSpectrumSequence;
    public int[] _iGameObjExplosionSequence;
    public int[] _iGameObjChestSequence;
    /// <summary>
    /// Assigned before the null check, so it is null after a failed load.
    /// </summary>
    private GameConfigData _scrData;
    public bool _bWaitForExplosion
    {
        get;
        set;
    }
    public float _fSpeed
    {
        get;
        set;
    }
    public float _fTileHeight
    {
        get;
        set;
    }
    public float _fTileWidth
    {
        get;
        set;
    }
    public float _fIndexZ
    {
        get;
        set;
    }
    public float _fControlsDiff
    {
        get;
        set;
    }
    public int _iDefIntVal
    {
        get;
        set;
    }
    public int _iDefNegIntVal
    {
        get;
        set;
    }
    public int _iMultiplicator
    {
        get;
        set;
    }
    public int _iStartValue
    {
        get;
        set;
    }
    public int _iTOTAL_COLS
    {
        get;
        set;
    }
    public int _iTOTAL_ROWS
    {
        get;
        set;
    }
    public string _sGalleryChars
    {
        get;
        set;
    }
    public string _sGalleryCharsRef
    {
        get;
        set;
    }
    public string _sGameObjBackground
    {
        get;
        set;
    }
    public string _sGameObjCharacters
    {
        get;
        set;
    }
    public string _sStaticGameObjName
    {
        get;
        set;
    }
    public string _sSeparator
    {
        get;
        set;
    }
    public string _sWorldSpriteNameD
    {
        get;
        set;
    }
    public string _sWorldSpriteNameL
    {
        get;
        set;
    }
    public string _sWorldSpriteNameS
    {
        get;
        set;
    }
    public string _sWorldBlockName
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3Scale
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3ScaleInv
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3ScaleBase
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3ScaleLocal
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3ScaleBaseS
    {
        get;
        set;
    }
    public UnityEngine.Vector3 _v3ScaleLocalS
    {
        get;
        set;
    }
    public UnityEngine.Color _cShadow
    {
        get;
        set;
    }
    /// <summary>
    /// Returns true after copying the asset's values. When the asset cannot be loaded, it returns
    /// false and leaves every other member as it was, so the component keeps its previous or
    /// default settings.
    /// </summary>
    public bool loadConfig(AppConfig _appConf)
    {
        _scrData = UnityEngine.Resources.Load<GameConfigData>(_appConf._sPathGameConfigDevice);
        if (_scrData == null)
        {
            Util.WriteLog(GetType().ToString(), "#loadConfig", "Data is null : " + _appConf._sPathGameConfigEditor);
            return false;
        }
        else
        {
            _bWaitForExplosion = _scrData._bWaitForExplosion;
            _fSpeed = _scrData._fSpeed;
            // _fHintDelay is a public field rather than a property, so this assignment replaces
            // any value set in the inspector.
            _fHintDelay = _scrData._fHintDelay;
            _fTileHeight = _scrData._fTileHeight;
            _fTileWidth = _scrData._fTileWidth;
            _fIndexZ = _scrData._fIndexZ;
            _fControlsDiff = _scrData._fControlsDiff;
            _iTOTAL_COLS = _scrData._iTOTAL_COLS;
            _iTOTAL_ROWS = _scrData._iTOTAL_ROWS;
            _iDefIntVal = _scrData._iDefIntVal;
            _iDefNegIntVal = _scrData._iDefNegIntVal;
            _iMultiplicator = _scrData._iMultiplicator;
            _iStartValue = _scrData._iStartValue;
            _sGalleryChars = _scrData._sGalleryChars;
            _sGalleryCharsRef = _scrData._sGalleryCharsRef;
            _sGameObjBackground = _scrData._sGameObjBackground;
            _sGameObjCharacters = _scrData._sGameObjCharacters;
            _sStaticGameObjName = _scrData._sStaticGameObjName;
            _sSeparator = _scrData._sSeparator;
            _sWorldSpriteNameD = _scrData._sWorldSpriteNameD;
            _sWorldSpriteNameL = _scrData._sWorldSpriteNameL;
            _sWorldSpriteNameS = _scrData._sWorldSpriteNameS;
            _sWorldBlockName = _scrData._sWorldBlockName;
            // Vector3 and Color are structs, so these assignments copy values, and later changes
            // on the component do not reach the asset.
            _v3Scale = _scrData._v3Scale;
            _v3ScaleInv = _scrData._v3ScaleInv;
            _v3ScaleBase = _scrData._v3ScaleBase;
            _v3ScaleLocal = _scrData._v3ScaleLocal;
            _v3ScaleBaseS = _scrData._v3ScaleBaseS;
            _v3ScaleLocalS = _scrData._v3ScaleLocalS;
            _cShadow = _scrData._cShadow;
            _sGameObjectName = _scrData._sGameObjectName;
            _sGameObjectDownfall = _scrData._sGameObjectDownfall;
            _sGameObjectSpectrumcBomb = _scrData._sGameObjectSpectrumcBomb;
            _sGameObjectClassicBomb = _scrData._sGameObjectClassicBomb;
            _sGameObjectVerticalBomb = _scrData._sGameObjectVerticalBomb;
            _sGameObjectHorizontalBomb = _scrData._sGameObjectHorizontalBomb;
            _sGameObjectEscape = _scrData._sGameObjectEscape;
            _sGameObjectBox = _scrData._sGameObjectBox;
            _sGameObjectRope = _scrData._sGameObjectRope;
            // The array is cloned rather than shared, so edits to this component's sequence leave
            // the loaded asset's array unchanged; a shallow copy is enough because the elements
            // are ints.
            _iGameObjChestSequence = (int[])_scrData._iGameObjChestSequence.Clone();
            return true;
        }
    }
}
