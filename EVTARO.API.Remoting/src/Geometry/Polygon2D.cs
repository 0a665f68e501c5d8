/*
 * Copies a wire polygon's vertices, in their given order, into a new list of Point2D exposed as a
 * read-only list.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class Polygon2D : IPolygon2D
    {
        internal Polygon2D(Rpc.Geometry.Polygon2d polygon)
        {
            Vertices = new List<IPoint2D>(polygon.Vertices.Select(vertex => new Point2D(vertex)));
        }

        public IReadOnlyList<IPoint2D> Vertices { get; }
    }
}
