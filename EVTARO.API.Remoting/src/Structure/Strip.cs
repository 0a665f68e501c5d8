/*
 * Converts one RPC reinforcement strip. Its points become the Outline in their original order, the
 * geometry enum and size are converted, and the bar distance is copied. Unlike the other
 * structures here, it carries no index or Id.
 */
using System.Collections.Generic;
using System.Linq;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Reinforcement;
using EVTARO.Rpc.Geometry;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class Strip : IStrip
  {
    public Strip(EVTARO.Rpc.Structure.Strip strip)
    {
      Outline = new List<IPoint2D>(strip.Points.Select(point => new Point2D(point)));
      ReinforcementGeometry = strip.ReinforcementGeometry.ToApi();
      ReinforcementSize = new ReinforcementSize(strip.ReinforcementSize);
      BarDistance = strip.BarDistance;
    }
    public IReadOnlyList<IPoint2D> Outline { get; }
    public ReinforcementGeometry ReinforcementGeometry { get; }
    public IReinforcementSize ReinforcementSize { get; }
    public double BarDistance { get; }
  }
}
