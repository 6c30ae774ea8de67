/*
 * Represents one board block whose hit count lives in _iType. Each click or destroyBlock call
 * lowers it, swaps the sprite, plays the explosion particles and a sound, and at zero hides the
 * sprite and reports to the Game. createBlock must run once to cache components before activeBlock
 * places and shows the block.
 */
using UnityEngine;

public class Block : MonoBehaviour
{

    public int _iX;
    public int _iY;
    /// <summary>
    /// Remaining hits: 3, 2 and 1 show "SPR_blocks/0", "/1" and "/2", and 0 or less means
    /// destroyed.
    /// </summary>
    public int _iType;
    public int _iBonus { get; set; }
    public int _iExtra { get; set; }

    public bool _enable;
    public bool _bIsActive;
    private bool _bIsInited { get; set; }
    public bool _bDestroy;
    public bool _bWillDeactived;
    /// <summary>
    /// Set when hits reach zero so that Update deactivates the block only after the explosion
    /// particles stop playing.
    /// </summary>
    bool _bCallDeactivate = false;

    public GameObject _goExplosion;

    public Color[] _cBlock;

    private Transform _transform;
    private tk2dSprite _tk2dBlockSprite;
    private Game _gameController;

    public GameObject _goSpr;

    MeshRenderer _renderer;
    ParticleSystem _psBlockExplosion;
    private AudioSource audioSource;

    private void Start()
    {
    }

    private void Update()
    {
        if (_bCallDeactivate && !_psBlockExplosion.isPlaying)
            Deactivate();
    }

    private void OnMouseUpAsButton()
    {
        destroyBlock();
    }

    /// <summary>
    /// Caches the sprite, renderer, particle and audio components, then leaves the block inactive
    /// until activeBlock is called.
    /// </summary>
    public void createBlock(Game _game )
    {
        Activate();
        _gameController = _game;
        _tk2dBlockSprite = _goSpr.GetComponent<tk2dSprite>();
        _renderer = _goSpr.GetComponent<MeshRenderer>();
        _psBlockExplosion = _goExplosion.GetComponent<ParticleSystem>();
        audioSource = GetComponent<AudioSource>();
        Deactivate();
        DeactivateExplosion();
    }

    public void activeBlock(int _ix, int _iy, int _itype)
    {
        Activate();
        _renderer.enabled = true;
        DeactivateExplosion();
        _iX = _ix;
        _iY = _iy;
        _iType = _itype;
        
        setSprite(_iType);
    }

    /// <summary>
    /// A block stays active while its explosion plays, so further clicks still lower _iType below
    /// zero; the _bCallDeactivate check keeps the Game from counting the same block twice.
    /// </summary>
    public bool destroyBlock()
    {
        if (!_bIsActive)
        {
            return false;
        }

        _iType--;
        playBlockExplosion();

        if(PlayerPrefs.GetInt("music") == 0)
        {
            audioSource.Play();
        }

        if (_iType > 0)
        {
            setSprite(_iType);
        }
        else if (!_bCallDeactivate)
        {
            setSprite(_iType);

            _gameController.incAllBlockDestroy();
            _bCallDeactivate = true;
        }
        return true;
    }

    void playBlockExplosion()
    {
        ActivateExplosion();
        _psBlockExplosion.Stop();
        _psBlockExplosion.Play();
    }

    void setSprite(int _itype)
    {
        // Example: type 3 gives "SPR_blocks/" + (2 - 2) = "SPR_blocks/0"; at 0 no sprite is set
        // and the renderer below is switched off.
        if (_itype - 1 >= 0)
            _tk2dBlockSprite.SetSprite("SPR_blocks/" + (2 - (_itype - 1)));

        if (_iType < 1)
        {
            _renderer.enabled = false;
        }
        else if (!_renderer.enabled)
        {
            _renderer.enabled = true;
        }
    }

    public void Activate()
    {
        _bIsActive = true;
        _bCallDeactivate = false;
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        _bIsActive = false;
        _bCallDeactivate = false;
        gameObject.SetActive(false);
    }

    private void ActivateExplosion()
    {
    }

    private void DeactivateExplosion()
    {
    }
}
