/// <summary>
/// Serialized asset of the game's texts, read by TextConfig.loadConfig; a text's number is its index
/// in _sTexts.
/// </summary>
public class TextConfigData : UnityEngine.ScriptableObject
{
    public string[] _sTexts;
}
