/// <summary>
/// Start calls an empty method, so this component does nothing.
/// </summary>
public class ConfigsGenerator : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        generateDefaultLevel();
    }
    private void generateConfigs()
    {
    }
    private void generateDefaultLevel()
    {
    }
}
