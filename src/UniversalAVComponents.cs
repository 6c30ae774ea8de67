using System.Collections;
using UnityEngine;

/// <summary>
/// An animated element of a screen: after its own delay it scales in from zero to the scale it had
/// at Init, or out to zero.
/// </summary>
public class UniversalAVComponents : MonoBehaviour {

	public float		_fShowDelay;
	public float		_fHideDelay;
	public float		_fDuration = 0.25f;

	private Vector3		_v3Scale;

	public void Init()
	{
		_v3Scale = transform.localScale;
	}

	public void Show()
	{
		StopAllCoroutines();
		transform.localScale = Vector3.zero;
		StartCoroutine( scaleTo( _fShowDelay, _v3Scale ) );
	}

	public void Hide()
	{
		StopAllCoroutines();
		StartCoroutine( scaleTo( _fHideDelay, Vector3.zero ) );
	}

	IEnumerator scaleTo( float _fDelay, Vector3 _v3To )
	{
		yield return new WaitForSeconds( _fDelay );

		Vector3 _v3From = transform.localScale;
		for( float _fTime = 0; _fTime < _fDuration; _fTime += Time.deltaTime )
		{
			transform.localScale = Vector3.Lerp( _v3From, _v3To, _fTime / _fDuration );
			yield return null;
		}
		transform.localScale = _v3To;
	}
}
