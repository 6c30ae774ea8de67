using UnityEngine;

/// <summary>
/// The wheel screen's character: plays one of its clips on its body's Animation.
/// </summary>
public class Kuriatko : MonoBehaviour {

	public Animation	_animBody;
	public string[]		_sClips;

	public void Animation( int _iClip )
	{
		_animBody.Play( _sClips[_iClip] );
	}

	public void AnimationRandom()
	{
		Animation( Random.Range( 0, _sClips.Length ) );
	}
}
