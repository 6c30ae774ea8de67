using UnityEngine;

/// <summary>
/// A screen's button: animated like any element; a click is handed to the app controller.
/// </summary>
public class ButtonFuncion : UniversalAVComponents {

	public AppController	_appController;
	public string			_sSpriteMusicOn = "IMG_btnMusicOn";
	public string			_sSpriteMusicOff = "IMG_btnMusicOff";

	public void ChangeButtonMusicSprite( bool _bMusicOn )
	{
		GetComponent<tk2dSprite>().SetSprite( _bMusicOn ? _sSpriteMusicOn : _sSpriteMusicOff );
	}

	void OnMouseUpAsButton()
	{
		_appController.OnButtonClick( gameObject );
	}
}
