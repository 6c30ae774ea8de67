/// <summary>
/// Start and Update are empty, so attaching this component has no effect.
/// </summary>
public class Config : UnityEngine.MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
    }
}
