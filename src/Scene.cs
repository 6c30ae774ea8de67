using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the screens: keeps the app controller and the screen's animated elements, which show and
/// hide one delay step after another.
/// </summary>
public class Scene : MonoBehaviour {

	public AppController		_appController;

	/// <summary>
	/// Seconds between the starts of two registered elements.
	/// </summary>
	public float				_fElementsDelay = 0.1f;

	private List<UniversalAVComponents>	_listElements = new List<UniversalAVComponents>();
	private bool				_bReverse;
	private bool				_bHiding;

	public virtual void Init( AppController _controller )
	{
		_appController = _controller;
	}

	public AppController GetApplicationController()
	{
		return _appController;
	}

	public void SetReverseAnimation( bool _bReverseAnimation )
	{
		_bReverse = _bReverseAnimation;
	}

	public bool IsReverse()
	{
		return _bReverse;
	}

	public void RegisterAnimationElement( UniversalAVComponents _scrElement )
	{
		_listElements.Add( _scrElement );
	}

	public void AutoSetShowElementsDelay()
	{
		for( int i = 0; i < _listElements.Count; ++i )
			_listElements[i]._fShowDelay = i * _fElementsDelay;
	}

	public void AutoSetHideElementsDelay( bool _bReverseOrder )
	{
		for( int i = 0; i < _listElements.Count; ++i )
			_listElements[i]._fHideDelay = ( _bReverseOrder ? _listElements.Count - 1 - i : i ) * _fElementsDelay;
	}

	public void Activate()
	{
		gameObject.SetActive( true );
	}

	public virtual void Show()
	{
		_bHiding = false;
	}

	/// <summary>
	/// The screen turns itself off once its elements have hidden; a Show before then keeps it on.
	/// </summary>
	public virtual void Hide()
	{
		_bHiding = true;
		StartCoroutine( deactivateAfterHide() );
	}

	IEnumerator deactivateAfterHide()
	{
		// The hide delays are the show delays in another order, so hiding takes the show time.
		yield return new WaitForSeconds( GetShowTime() );

		if( _bHiding )
			gameObject.SetActive( false );
	}

	/// <summary>
	/// The controller runs the wait, because a screen that is off runs no coroutine.
	/// </summary>
	public virtual void ShowWithDealey( float _fDelay )
	{
		_appController.StartCoroutine( showAfter( _fDelay ) );
	}

	IEnumerator showAfter( float _fDelay )
	{
		yield return new WaitForSeconds( _fDelay );
		Show();
	}

	public void ShowAllElements()
	{
		foreach( UniversalAVComponents _scrElement in _listElements )
			_scrElement.Show();
	}

	public void HideAllElements()
	{
		foreach( UniversalAVComponents _scrElement in _listElements )
			_scrElement.Hide();
	}

	/// <summary>
	/// Seconds from Show until the last element has scaled in.
	/// </summary>
	public float GetShowTime()
	{
		float _fTime = 0;
		foreach( UniversalAVComponents _scrElement in _listElements )
			_fTime = Mathf.Max( _fTime, _scrElement._fShowDelay + _scrElement._fDuration );
		return _fTime;
	}
}
