/*
 * Wind wall from IModel.GetWindWallsAsync, with a parapet flag, gap, solidity and a decomposition
 * target of nodes, members or diaphragms.
 */
namespace EVTARO.API.Remoting.Structure
{
	public enum WindDecompositionTarget
	{
		Unknown,
		Nodes,
		Members,
		Diaphragms
	}

	public interface IWindWall : IAreaElement, IEntity, IPlanarEntity
	{
		string Name { get; }
		bool IsParapet { get; }
		double Gap { get; }
		double Solidity { get; }
		WindDecompositionTarget DecompositionTarget { get; }
		bool IgnoreDiaphragmsAtBase { get; }
		bool IgnoreDecompositionMoments { get; }
	}
}
