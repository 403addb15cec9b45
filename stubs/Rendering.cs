// Stands in for UnityEngine.Rendering (only imported by the scripts) and Unity's Post Processing
// Stack v2 (UnityEngine.Rendering.PostProcessing): nothing is drawn.
namespace UnityEngine.Rendering
{
    internal class RenderingPlaceholder
    {
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : MonoBehaviour
    {
    }
}
