/// <summary>
/// Config component that ConfigManager names only as a property type; it holds nothing.
/// </summary>
public class ProtectedConfig : UnityEngine.MonoBehaviour
{
}
