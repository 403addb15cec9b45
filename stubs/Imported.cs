// Stands in for assets the scripts import but never use: DOTween (DG.Tweening), Pixel Crushers
// and Bayat Games Save Game Free examples. Each namespace only needs to exist.
namespace DG.Tweening
{
    internal class Placeholder
    {
    }
}

namespace PixelCrushers
{
    internal class Placeholder
    {
    }
}

namespace BayatGames.SaveGameFree.Examples
{
    internal class Placeholder
    {
    }
}
