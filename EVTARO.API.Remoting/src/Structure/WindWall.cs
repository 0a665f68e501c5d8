/*
 * Extends AreaElement, which is built from the index and the nested RPC AreaElement, and adds
 * wind-specific settings that the constructor copies once.
 */
using EVTARO.API.Remoting.Common;

namespace EVTARO.API.Remoting.Structure
{
  internal sealed class WindWall : AreaElement, IWindWall
  {
    public WindWall(int index,EVTARO.Rpc.Structure.WindWall windWall) : base(index,windWall.AreaElement)
    {
      Name = windWall.Name;
      IsParapet = windWall.IsParapet;
      Gap = windWall.Gap;
      Solidity = windWall.Solidity;
      // ToApi converts the RPC WindDecompositionTarget enum, which is then exposed under the
      // shorter name DecompositionTarget.
      DecompositionTarget = windWall.WindDecompositionTarget.ToApi();
      IgnoreDiaphragmsAtBase = windWall.IgnoreDiaphragmsAtBase;
      IgnoreDecompositionMoments = windWall.IgnoreDecompositionMoments;
    }
    public override EntityType EntityType => EntityType.WindWall;
    public string Name { get; }
    public bool IsParapet { get; }
    public double Gap { get; }
    public double Solidity { get; }
    public WindDecompositionTarget DecompositionTarget { get; }
    public bool IgnoreDiaphragmsAtBase { get; }
    public bool IgnoreDecompositionMoments { get; }
  }
}
