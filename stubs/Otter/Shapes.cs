// Stand-in for Otter.Shapes: the namespace is named by a using alias only.
namespace Otter.Shapes
{
    public class Shape { }
}
