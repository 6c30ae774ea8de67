/// <summary>
/// The game's texts by number, copied from the TextConfigData asset by loadConfig.
/// </summary>
public class TextConfig : UnityEngine.MonoBehaviour
{
    private string[] _sTexts;
    public void loadConfig(TextConfigData _scrData)
    {
        _sTexts = (string[])_scrData._sTexts.Clone();
    }
    public string getString(int _iTextNumber)
    {
        return _sTexts[_iTextNumber];
    }
}
