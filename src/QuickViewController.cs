/*
 * Builds and refreshes a small preview of a level's board. Init caches the configs and creates a
 * fixed 10 by 10 pool of QuickViewTile objects at full-grid positions. Each Show call hides the
 * tiles of the previous layout and adopts the new level's column and row counts. It then
 * repositions the needed tiles and layers blocks, whirlpools and jewels onto them from the level
 * arrays, reusing the pooled tiles.
 */
using UnityEngine;

[System.Serializable]
public class ViewComponents
{
    [Header("Quick View Prefabs")]
    public GameObject _goPrefTile;
    
    [Header("GameObj Containers")]
    public GameObject _goContainerTiles;
}

public class QuickViewController : MonoBehaviour {
    public ViewComponents _components;

    [Header("Controller vars")]
    public float _fDefOffset = 0.0f;

    AppConfig _configApp;
    LevelConfig _configLevel;
    GameConfig _configGame;
    SceneLevel _scrView;
    /// <summary>
    /// Pool size; a level whose _iTOTAL_COLS or _iTOTAL_ROWS exceed these would index outside the
    /// tile arrays.
    /// </summary>
    const int _iMAX_COLS = 10;
    const int _iMAX_ROWS = 10;

    int _iActualCols;
    int _iActualRows;
    int _iColors;

    GameObject[,] _goGameTiles;

    QuickViewTile[,] _scrQuickViewTiles;
    
    public void Init( SceneLevel _sceneLevel )
    {
        _scrView = _sceneLevel;
        _configGame = _scrView.GetApplicationController().GetConfigGame();
        _configLevel = _scrView.GetApplicationController().GetConfigLevel();
        _configApp = _scrView.GetApplicationController().GetConfigApp();

        initVars();
        // Positions must exist before createDefaultView, which places each new tile at
        // _v3AllGameObjectPosition.
        _configLevel.InitAllPositionsForQuickView(_iActualCols, _iActualRows, _configGame);
        createDefaultView();
    }

    void initVars()
    {
        _iActualCols = _iMAX_COLS;
        _iActualRows = _iMAX_ROWS;
        _goGameTiles = new GameObject[_iActualCols, _iActualRows];
        _scrQuickViewTiles = new QuickViewTile[_iActualCols, _iActualRows];
    }

    void createDefaultView()
    {
        // k numbers the tiles in creation order for their names, e.g. "_tile/0" when _iStartValue
        // is 0.
        int k = _configGame._iStartValue;
        for (int i = _configGame._iStartValue; i < _iActualCols; ++i)
        {
            for (int j=_configGame._iStartValue; j < _iActualRows; ++j)
            {
                createTile(i,j, k);
                ++k;
            }
        }

        _components._goContainerTiles.transform.localScale = _configLevel.getScaledVector();
        
    }

    void createTile(int _ix, int _iy, int _idx)
    {
        _goGameTiles[_ix, _iy] = Instantiate(_components._goPrefTile, _configLevel._v3AllGameObjectPosition[_ix, _iy], transform.rotation);
        _goGameTiles[_ix, _iy].name = "_tile/" + _idx;
        _goGameTiles[_ix, _iy].transform.parent = _components._goContainerTiles.transform;

        _scrQuickViewTiles[_ix, _iy] = _goGameTiles[_ix, _iy].GetComponent<QuickViewTile>();
        _scrQuickViewTiles[_ix, _iy].Create(this);
    }

    public void Show(LevelConfig _ConfigLvl)
    {
        _configLevel = _ConfigLvl;
        _iColors = _configLevel._iTotalColors;
        // Hiding runs before createView replaces _iActualCols and _iActualRows, so it clears the
        // previous level's area; the first Show clears the whole pool.
        hideAllObjects();
        createView();
    }

    void createView()
    {
        _iActualCols = _configLevel._iTOTAL_COLS;
        _iActualRows = _configLevel._iTOTAL_ROWS;
        showActualView();
    }

    void hideAllObjects()
    {
        for (int ix = _configGame._iStartValue; ix < _iActualCols; ++ix)
        {
            for (int iy = _configGame._iStartValue; iy < _iActualRows; ++iy)
            {
                _scrQuickViewTiles[ix, iy].Hide( true );
            }
        }
    }

    void showActualView()
    {
        int k = _configGame._iStartValue;

        // Container scale and position are reset so that positions are computed in unscaled space,
        // then restored after the loop with the level's scale applied.
        _components._goContainerTiles.transform.localScale = Vector3.one;
        Vector3 oldPos = _components._goContainerTiles.transform.position;
        _components._goContainerTiles.transform.position = Vector3.zero;
        
        _configLevel.InitAllPositionsForQuickView(_iActualCols, _iActualRows, _configGame);

        // Rows run from the top index down while k only increases, so _iGameWorld,
        // _iGameJewelBonus and _iGameJewelExtra list the top row first, left to right. Example
        // with 3 columns, 2 rows and _iStartValue 0: k 0 to 2 fill row 1 and k 3 to 5 fill row 0.
        for (int iy = _iActualRows-1; iy >= 0; --iy)
        {
            for (int ix = _configGame._iStartValue; ix < _iActualCols; ++ix)
            {
                // A negative entry marks an empty cell: the tile stays hidden, but k still
                // advances so the three arrays stay aligned.
                if (_configLevel._iGameWorld[k] < 0)
                {
                    ++k;
                    continue;
                }

                _scrQuickViewTiles[ix, iy].SetPosition(getEditedPosition(ix, iy));
                _scrQuickViewTiles[ix, iy].Show(_configLevel._iGameWorld[k],true);

                if (_configLevel._iGameWorld[k] == (int)eLevelConfig.BLOCK1)
                {
                    _scrQuickViewTiles[ix, iy].ShowBlock(1);
                }
                else if (_configLevel._iGameWorld[k] == (int)eLevelConfig.BLOCK2)
                {
                    _scrQuickViewTiles[ix, iy].ShowBlock(2);
                }
                else if (_configLevel._iGameWorld[k] == (int)eLevelConfig.BLOCK3)
                {
                    _scrQuickViewTiles[ix, iy].ShowBlock(3);
                }
                else if (_configLevel._iGameWorld[k] == (int)eLevelConfig.WHIRPOOL)
                {
                    _scrQuickViewTiles[ix, iy].ShowWhirpool();
                }

                _scrQuickViewTiles[ix, iy].ShowJewel(_configLevel._iGameJewelBonus[k], _configLevel._iGameJewelExtra[k]);

                ++k;
            }
        }
        _components._goContainerTiles.transform.position = oldPos;
        _components._goContainerTiles.transform.localScale = _configLevel.getScaledVector();

    }

    Vector3 getEditedPosition(int _ix, int _iy)
    {
        Vector3 v3Pos = _configLevel._v3AllGameObjectPosition[_ix, _iy];
        return new Vector3(v3Pos.x, v3Pos.y +  _fDefOffset, -4.0f);
    }

    public int GetNumOfColors()
    {
        return _iColors;
    }

}
