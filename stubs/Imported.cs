// Stands in for assets the scripts import but never use: DOTween (DG.Tweening), GSGD2,
// Pixel Crushers, Bayat Games Save Game Free examples, and Agent. Each namespace only needs to exist.
namespace DG.Tweening
{
    internal class Placeholder
    {
    }
}

namespace GSGD2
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

namespace Agent
{
    internal class Placeholder
    {
    }
}
