/// <summary>
/// Serialized asset holding the gameplay settings that GameConfig.loadConfig copies member by
/// member; it is found through AppConfig's device game-config path. Adding a setting needs a field
/// here and a matching assignment in loadConfig; otherwise the value stays in the asset and never
/// reaches GameConfig. Only _iGameObjChestSequence is cloned on the way. The other members are
/// value types, or strings that cannot be changed in place.
/// </summary>
public class GameConfigData : UnityEngine.ScriptableObject
{
    public bool _bWaitForExplosion;
    public string _sGameObjectName;
    public string _sGameObjectDownfall;
    public string _sGameObjectSpectrumcBomb;
    public string _sGameObjectClassicBomb;
    public string _sGameObjectVerticalBomb;
    public string _sGameObjectHorizontalBomb;
    public string _sGameObjectEscape;
    public string _sGameObjectBox;
    public string _sGameObjectRope;
    public int[] _iGameObjChestSequence;
    public float _fSpeed;
    public float _fHintDelay;
    public float _fTileHeight;
    public float _fTileWidth;
    public float _fControlsDiff;
    public float _fIndexZ;
    public int _iTOTAL_COLS;
    public int _iTOTAL_ROWS;
    public int _iDefIntVal;
    public int _iDefNegIntVal;
    public int _iMultiplicator;
    public int _iStartValue;
    public string _sGalleryChars;
    public string _sGalleryCharsRef;
    public string _sGameObjBackground;
    public string _sGameObjCharacters;
    public string _sStaticGameObjName;
    public string _sSeparator;
    public string _sWorldSpriteNameD;
    public string _sWorldSpriteNameL;
    public string _sWorldSpriteNameS;
    public string _sWorldBlockName;
    public UnityEngine.Vector3 _v3Scale;
    public UnityEngine.Vector3 _v3ScaleInv;
    public UnityEngine.Vector3 _v3ScaleBase;
    public UnityEngine.Vector3 _v3ScaleLocal;
    public UnityEngine.Vector3 _v3ScaleBaseS;
    public UnityEngine.Vector3 _v3ScaleLocalS;
    public UnityEngine.Color _cShadow;
}
