using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game screen: lays out the chosen level's obstacle blocks, taken from a pool made from the
/// block prefab, and counts the blocks destroyed.
/// </summary>
public class Game : MonoBehaviour {

	public GameObject		_goBlockPrefab;
	public GameObject		_goContainerBlocks;
	public GameObject		_goBtnPause;

	private AppController	_appController;
	private List<Block>		_listBlocks = new List<Block>();
	private int				_iAllBlockDestroy;

	public void Init( AppController _controller )
	{
		_appController = _controller;
	}

	/// <summary>
	/// Starts the level whose path TmpData holds: each block at its full hits, the count at zero.
	/// </summary>
	public void StartLevel()
	{
		GameConfig _configGame = _appController.GetConfigGame();
		LevelConfig _configLevel = _appController.GetConfigManager().loadLevelWithPath( TmpData._sLevelPath, false );

		gameObject.SetActive( true );
		_iAllBlockDestroy = 0;
		foreach( Block _scrBlock in _listBlocks )
			_scrBlock.Deactivate();

		// Laid out unscaled, then scaled to the board, as the level preview does.
		_goContainerBlocks.transform.localScale = Vector3.one;
		_configLevel.InitAllPositionsForQuickView( _configLevel._iTOTAL_COLS, _configLevel._iTOTAL_ROWS, _configGame );

		// k walks the world array as QuickViewController does, from the top row down.
		int k = _configGame._iStartValue;
		int _iUsed = 0;
		for( int iy = _configLevel._iTOTAL_ROWS - 1; iy >= 0; --iy )
		{
			for( int ix = _configGame._iStartValue; ix < _configLevel._iTOTAL_COLS; ++ix, ++k )
			{
				int _iHits = getBlockHits( _configLevel._iGameWorld[k] );
				if( _iHits == 0 )
					continue;

				if( _iUsed == _listBlocks.Count )
					_listBlocks.Add( createBlock() );

				Block _scrBlock = _listBlocks[_iUsed++];
				_scrBlock.name = "_block/" + k;
				_scrBlock.transform.localPosition = _configLevel._v3AllGameObjectPosition[ix, iy];
				_scrBlock.activeBlock( ix, iy, _iHits );
			}
		}

		_goContainerBlocks.transform.localScale = _configLevel.getScaledVector();
	}

	private int getBlockHits( int _iCell )
	{
		if( _iCell == (int)eLevelConfig.BLOCK1 )
			return 1;
		if( _iCell == (int)eLevelConfig.BLOCK2 )
			return 2;
		if( _iCell == (int)eLevelConfig.BLOCK3 )
			return 3;
		return 0;
	}

	private Block createBlock()
	{
		GameObject _goBlock = Instantiate( _goBlockPrefab );
		_goBlock.transform.parent = _goContainerBlocks.transform;

		Block _scrBlock = _goBlock.GetComponent<Block>();
		_scrBlock.createBlock( this );
		return _scrBlock;
	}

	public void incAllBlockDestroy()
	{
		++_iAllBlockDestroy;
	}

	public int GetAllBlockDestroy()
	{
		return _iAllBlockDestroy;
	}
}
