// Stand-in for TextMeshPro (the TMPro package), which is not to be had here: a text component that
// keeps its text; the host prints it.
namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
    }
}
