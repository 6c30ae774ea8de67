/// <summary>
/// The loaded level, copied from a Level asset, and the grid of cell positions that the preview and
/// the game place their objects at.
/// </summary>
public class LevelConfig : UnityEngine.MonoBehaviour
{
    public bool _bLevelWasLoaded;
    public int _iTOTAL_COLS;
    public int _iTOTAL_ROWS;
    public int _iTotalColors;
    /// <summary>
    /// Cell arrays read row by row from the top row; see eLevelConfig and eBonus for the codes.
    /// </summary>
    public int[] _iGameWorld;
    public int[] _iGameJewelBonus;
    public int[] _iGameJewelExtra;
    public UnityEngine.Vector3[,] _v3AllGameObjectPosition;
    private int _iGridCols;
    private int _iGridRows;
    private GameConfig _configGame;
    /// <summary>
    /// A null asset leaves _bLevelWasLoaded false and the previous level's values as they were.
    /// </summary>
    public void loadLevelFromAssetData(Level _lvlData, GameConfig _confGame)
    {
        _bLevelWasLoaded = _lvlData != null;
        if (!_bLevelWasLoaded)
        {
            return;
        }
        _iTOTAL_COLS = _lvlData.maxCol;
        _iTOTAL_ROWS = _lvlData.maxRow;
        _iTotalColors = _lvlData.color;
        _iGameWorld = _lvlData.world;
        _iGameJewelBonus = _lvlData.balloonsBonus;
        _iGameJewelExtra = _lvlData.balloonsExtra;
    }
    /// <summary>
    /// One position a cell, a tile size apart, with the grid's middle at the origin.
    /// </summary>
    public void InitAllPositionsForQuickView(int _iCols, int _iRows, GameConfig _confGame)
    {
        _iGridCols = _iCols;
        _iGridRows = _iRows;
        _configGame = _confGame;
        _v3AllGameObjectPosition = new UnityEngine.Vector3[_iCols, _iRows];
        for (int ix = 0; ix < _iCols; ++ix)
        {
            for (int iy = 0; iy < _iRows; ++iy)
            {
                _v3AllGameObjectPosition[ix, iy] = new UnityEngine.Vector3((ix - (_iCols - 1) / 2f) * _confGame._fTileWidth, (iy - (_iRows - 1) / 2f) * _confGame._fTileHeight, _confGame._fIndexZ);
            }
        }
    }
    /// <summary>
    /// The scale at which the last grid fills the board of _iTOTAL_COLS x _iTOTAL_ROWS tiles of the
    /// game config, keeping its proportions.
    /// </summary>
    public UnityEngine.Vector3 getScaledVector()
    {
        float _fScale = UnityEngine.Mathf.Min((float)_configGame._iTOTAL_COLS / _iGridCols, (float)_configGame._iTOTAL_ROWS / _iGridRows);
        return new UnityEngine.Vector3(_fScale, _fScale, 1);
    }
}
