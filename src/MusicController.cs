using UnityEngine;

/// <summary>
/// The game's music and its setting: PlayerPrefs "music" 0 is on, any other value off.
/// </summary>
public class MusicController : MonoBehaviour {

	private AudioSource		_asMusic;

	void Awake()
	{
		_asMusic = GetComponent<AudioSource>();
	}

	void Start()
	{
		if( IsEnableMusic() )
			_asMusic.Play();
	}

	public bool IsEnableMusic()
	{
		return PlayerPrefs.GetInt( "music" ) == 0;
	}

	public void ChangeMusic()
	{
		PlayerPrefs.SetInt( "music", IsEnableMusic() ? 1 : 0 );

		if( IsEnableMusic() )
			_asMusic.Play();
		else
			_asMusic.Stop();
	}
}
