// Stand-in for Tekla Structures' API, a CAD host that is not served here: only the members that the
// program uses.
namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;
    }
}

namespace Tekla.Structures.Model
{
    public class Beam
    {
    }
}
