/*
 * Drives one cell of a level preview built from child sprite objects: a tile plus block, jewel,
 * two rope, two whirlpool and ice layers. Create caches each child's tk2dSprite and MeshRenderer
 * and must run before any other call. QuickViewController then calls Show, the Show* layer methods
 * and Hide as it lays out a level. The tile renderer acts as the master switch: Show turns it on,
 * and SetDisableRenderer turns it and every overlay off.
 */
using UnityEngine;

/// <summary>
/// Inspector-assigned child objects and colors for one cell. Every GameObject here needs both a
/// tk2dSprite and a MeshRenderer, because initComponents reads both from each of them.
/// </summary>
[System.Serializable]
public class QuickViewComponents
{
    public string _sSpriteName = string.Empty;
    public GameObject _goSprTile = null;
    public GameObject _goSprBlock = null;
    public GameObject _goSprJewel = null;
    public GameObject _goSprRope1 = null;
    public GameObject _goSprRope2 = null;
    public GameObject _goSprWhirpool = null;
    public GameObject _goSprWhirpool2 = null;
    public GameObject _goSprIce = null;
    public Color _cActive;
    public Color _cInactive;
}

public class QuickViewComponent : MonoBehaviour
{
    public eType _eType;
    public QuickViewComponents _components;

    /// <summary>
    /// Tracks whether the cell counts as shown; Select toggles on it.
    /// </summary>
    bool _bIamActive = false;
    int _iType;
    int _iColors;
    QuickViewController _scrQuickView;
    tk2dSprite _tk2dSprTile;

    tk2dSprite _tk2dSprJewel;
    tk2dSprite _tk2dSprBlock;

    tk2dSprite _tk2dSprRope1;
    tk2dSprite _tk2dSprRope2;

    tk2dSprite _tk2dSprWhirpool;
    tk2dSprite _tk2dSprWhirpool2;

    tk2dSprite _tk2dSprIce;
    BoxCollider _collider;
    MeshRenderer _meshTileRenderer;
    MeshRenderer _meshFishRenderer;
    MeshRenderer _meshBlockRenderer;
    MeshRenderer _meshRope1Renderer;
    MeshRenderer _meshRope2Renderer;
    MeshRenderer _meshWhirpoolRenderer;
    MeshRenderer _meshWhirpool2Renderer;
    MeshRenderer _meshIceRender;

    public virtual void Create(QuickViewController _view)
    {
        _scrQuickView = _view;
        _bIamActive = true;
        initComponents();
        SetColor(_components._cActive);
    }

    void initComponents()
    {
        _tk2dSprTile = _components._goSprTile.GetComponent<tk2dSprite>();

        _tk2dSprJewel = _components._goSprJewel.GetComponent<tk2dSprite>();
        _tk2dSprBlock = _components._goSprBlock.GetComponent<tk2dSprite>();

        _tk2dSprRope1 = _components._goSprRope1.GetComponent<tk2dSprite>();
        _tk2dSprRope2 = _components._goSprRope2.GetComponent<tk2dSprite>();

        _tk2dSprWhirpool = _components._goSprWhirpool.GetComponent<tk2dSprite>();
        _tk2dSprWhirpool2 = _components._goSprWhirpool2.GetComponent<tk2dSprite>();

        _tk2dSprIce = _components._goSprIce.GetComponent<tk2dSprite>();

        _meshTileRenderer = _components._goSprTile.GetComponent<MeshRenderer>();

        _meshFishRenderer = _components._goSprJewel.GetComponent<MeshRenderer>();
        _meshBlockRenderer = _components._goSprBlock.GetComponent<MeshRenderer>();

        _meshRope1Renderer = _components._goSprRope1.GetComponent<MeshRenderer>();
        _meshRope2Renderer = _components._goSprRope2.GetComponent<MeshRenderer>();

        _meshWhirpoolRenderer = _components._goSprWhirpool.GetComponent<MeshRenderer>();
        _meshWhirpool2Renderer = _components._goSprWhirpool2.GetComponent<MeshRenderer>();

        _meshIceRender = _components._goSprIce.GetComponent<MeshRenderer>();

    }

    /// <summary>
    /// An active cell is hidden without switching off a tile's renderer; an inactive one is shown
    /// with sprite index _itype.
    /// </summary>
    public void Select(eType _etype, int _itype)
    {
        if (_bIamActive)
            Hide();
        else
            Show(_itype);
    }

    public virtual bool Show(int _itype, bool _bOffRenderer = false)
    {
        _bIamActive = true;

        if (_eType == eType.TILE)
        {
            SetEnableCollider();
            SetEnableRenderer();
            SetColor(_components._cActive);
        }
        else
        {
            SetEnableCollider();
            // Example: _sSpriteName "tile_" with _itype 3 sets "tile_3" on the tile sprite.
            SetSpriteByName(GetSpriteName() + _itype);
            SetEnableRenderer();
        }
        return true;
    }

    public void ShowBlock(int _iType)
    {

        // Uses the same mapping as Block: 1, 2 and 3 hits use "SPR_blocks/2", "/1" and "/0". Any
        // other value keeps the current sprite but still shows the layer.
        if (_iType == 1)
            _tk2dSprBlock.SetSprite("SPR_blocks/2");
        else if (_iType == 2)
            _tk2dSprBlock.SetSprite("SPR_blocks/1");
        else if (_iType == 3)
            _tk2dSprBlock.SetSprite("SPR_blocks/0");

        _meshBlockRenderer.enabled = true;
    }

    public void ShowWhirpool()
    {
        _meshWhirpool2Renderer.enabled = true;
        _meshWhirpoolRenderer.enabled = true;

    }


    public void ShowJewel(int _iBonus, int _iExtra)
    {
        // Integer Random.Range excludes its upper bound, so with 5 colors the random index is 0 to
        // 4. The count comes from the controller's latest Show.
        _iColors = _scrQuickView.GetNumOfColors();
        if (_iExtra == 1)
            ShowRope(1);
        else if (_iExtra == 2)
            ShowRope(2);
        else if (_iExtra == 3)
            ShowRope(3);

        // BOMBS5 and the three CLOTH bonuses share one image, and any bonus not listed falls
        // through to a random character sprite.
        if (_iBonus == (int)eBonus.PEARL)
        {
            _tk2dSprJewel.SetSprite("IMG_pearl");
        }
        else if (_iBonus == (int)eBonus.RAINBOW)
        {
            _tk2dSprJewel.SetSprite("SPR_flacons/" + Random.Range(0,_iColors));
        }

        else if (_iBonus == (int)eBonus.BOMBS)
        {
            _tk2dSprJewel.SetSprite("SPR_bombsaround/" + Random.Range(0, _iColors));
        }
        else if (_iBonus == (int)eBonus.BOMBSV)
        {
            _tk2dSprJewel.SetSprite("SPR_bombsvertical/" + Random.Range(0, _iColors));
        }
        else if (_iBonus == (int)eBonus.BOMBSH)
        {
            _tk2dSprJewel.SetSprite("SPR_bombshorizontal/" + Random.Range(0, _iColors));
        }
        else if (_iBonus == (int)eBonus.BOMBS5)
        {
            _tk2dSprJewel.SetSprite("IMG_bombsSpectrum");
        }
        else if (_iBonus == (int)eBonus.CLOTH1)
        {
            _tk2dSprJewel.SetSprite("IMG_bombsSpectrum");
        }
        else if (_iBonus == (int)eBonus.CLOTH2)
        {
            _tk2dSprJewel.SetSprite("IMG_bombsSpectrum");
        }
        else if (_iBonus == (int)eBonus.CLOTH3)
        {
            _tk2dSprJewel.SetSprite("IMG_bombsSpectrum");

        }

        else
        {
            _tk2dSprJewel.SetSprite("SPR_characters/" + Random.Range(0, _iColors));
        }

        _meshFishRenderer.enabled = true;

    }

    public void ShowIce(int _iType)
    {
        // Ice levels map in ascending order, the reverse of ShowBlock: 1, 2 and 3 use
        // "SPR_iceblocks/0", "/1" and "/2".
        if (_iType == 1)
            _tk2dSprIce.SetSprite("SPR_iceblocks/0");
        else if (_iType == 2)
            _tk2dSprIce.SetSprite("SPR_iceblocks/1");
        else if (_iType == 3)
            _tk2dSprIce.SetSprite("SPR_iceblocks/2");

        _meshIceRender.enabled = true;
    }

    public void ShowRope(int _iType)
    {
        // Types 1 and 2 each show one rope layer; type 3 shows both.
        if (_iType != 2)
            _meshRope1Renderer.enabled = true;
        if (_iType != 1)
            _meshRope2Renderer.enabled = true;
    }


    public virtual void Hide(bool _bOffRenderer = false)
    {
        _bIamActive = false;

        // Tile cells only dim to _cInactive unless _bOffRenderer is true, while all other cell
        // types lose their renderers and stay hidden.
        if (_eType == eType.TILE)
        {
            SetColor(_components._cInactive);

            if (_bOffRenderer)
            {
                SetDisableRenderer();
                SetDisableCollider();
            }
        }
        else
        {
            SetDisableRenderer();
            SetDisableCollider();
        }

    }

    public void SetPosition(Vector3 _v3NewPosition)
    {
        transform.position = _v3NewPosition;
    }

    public void SetSpriteByName(string _sName)
    {
        _tk2dSprTile.SetSprite(_sName);
    }

    public void SetSpriteById(int _iID)
    {
        _tk2dSprTile.SetSprite(_iID);
    }

    public void SetColor(Color _cNewColor)
    {
        _tk2dSprTile.color = _cNewColor;
    }

    public BoxCollider GetCollider()
    {
        return _collider;
    }

    public void SetEnableCollider()
    {
    }

    public void SetDisableCollider()
    {
    }

    public void SetCollider(bool _bEnable)
    {
    }

    /// <summary>
    /// Switches on only the tile layer; overlays appear only through their Show* calls.
    /// </summary>
    public void SetEnableRenderer()
    {
        if (GetRenderer().enabled)
            return;
        GetRenderer().enabled = true;
    }

    public void SetDisableRenderer()
    {
        // If the tile renderer is already off, the overlay renderers are left unchanged, so
        // overlays are cleared only through a tile that was visible.
        if (!(GetRenderer().enabled))
            return;

        GetRenderer().enabled = false;
        _meshBlockRenderer.enabled = false;
        _meshFishRenderer.enabled = false;
        _meshIceRender.enabled = false;

        _meshRope1Renderer.enabled = false;
        _meshRope2Renderer.enabled = false;
        _meshWhirpool2Renderer.enabled = false;
        _meshWhirpoolRenderer.enabled = false;
    }

    public void SetRenderer(bool _bEnable)
    {
        GetRenderer().enabled = _bEnable;
    }

    /// <summary>
    /// The tile renderer doubles as the cell's visibility flag for SetEnableRenderer and
    /// SetDisableRenderer.
    /// </summary>
    public MeshRenderer GetRenderer()
    {
        return _meshTileRenderer;
    }

    public string GetObjectName()
    {
        return this.name;
    }
    public string GetSpriteName()
    {
        return _components._sSpriteName;
    }

    public int GetElementType()
    {
        return _iType;
    }
}
