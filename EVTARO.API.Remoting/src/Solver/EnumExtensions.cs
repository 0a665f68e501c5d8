/*
 * Translates enum values one by one between the RPC message types and the public API types. Each
 * method is a switch that matches members by name, not by numeric value, so the two enums may
 * number their members differently. A value with no matching case falls to default and throws.
 * AnalysisType and ModelEntityType convert in both directions; SpringStiffness, SupportType,
 * ModalCombinationMethod, PanelType and ResultLineSide convert only from RPC to API. Adding a
 * member to either side of a pair means adding a case to every method that handles that pair, or
 * the new value will throw at runtime.
 */
using System;
using System.ComponentModel;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Extension methods for converting between RPC and API enum types.
    /// </summary>
    internal static class EnumExtensions
    {
        /// <summary>
        /// Maps each RPC analysis type to the API member with the same meaning. Only the casing
        /// differs in one pair: Rpc FeChaseDown returns API FEChaseDown.
        /// </summary>
        internal static AnalysisType ToApi(this Rpc.Enums.AnalysisType rpcType)
        {
            switch (rpcType)
            {
                case Rpc.Enums.AnalysisType.Unknown:
                    return AnalysisType.Unknown;
                case Rpc.Enums.AnalysisType.None:
                    return AnalysisType.None;
                case Rpc.Enums.AnalysisType.FirstOrderLinear:
                    return AnalysisType.FirstOrderLinear;
                case Rpc.Enums.AnalysisType.FirstOrderNonLinear:
                    return AnalysisType.FirstOrderNonLinear;
                case Rpc.Enums.AnalysisType.SecondOrderLinear:
                    return AnalysisType.SecondOrderLinear;
                case Rpc.Enums.AnalysisType.SecondOrderNonLinear:
                    return AnalysisType.SecondOrderNonLinear;
                case Rpc.Enums.AnalysisType.GrillageChaseDown:
                    return AnalysisType.GrillageChaseDown;
                case Rpc.Enums.AnalysisType.FeChaseDown:
                    return AnalysisType.FEChaseDown;
                case Rpc.Enums.AnalysisType.FirstOrderVibration:
                    return AnalysisType.FirstOrderVibration;
                case Rpc.Enums.AnalysisType.SecondOrderBuckling:
                    return AnalysisType.SecondOrderBuckling;
                case Rpc.Enums.AnalysisType.SeismicVibration:
                    return AnalysisType.SeismicVibration;
                case Rpc.Enums.AnalysisType.FirstOrderRsaSeismic:
                    return AnalysisType.FirstOrderRsaSeismic;
                case Rpc.Enums.AnalysisType.SecondOrderRsaSeismic:
                    return AnalysisType.SecondOrderRsaSeismic;
                case Rpc.Enums.AnalysisType.SequentialLoading:
                    return AnalysisType.SequentialLoading;
                // A value cast from an integer that matches no case, for example
                // (Rpc.Enums.AnalysisType)99, ends here and throws InvalidEnumArgumentException
                // instead of returning a default.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Inverse of the AnalysisType ToApi above, with the same fourteen cases. A round trip
        /// returns the starting value; for example, API FEChaseDown becomes Rpc FeChaseDown and
        /// then FEChaseDown again. BucklingResults uses this method when it builds a request.
        /// </summary>
        internal static Rpc.Enums.AnalysisType ToRpc(this AnalysisType apiType)
        {
            switch (apiType)
            {
                case AnalysisType.Unknown:
                    return Rpc.Enums.AnalysisType.Unknown;
                case AnalysisType.None:
                    return Rpc.Enums.AnalysisType.None;
                case AnalysisType.FirstOrderLinear:
                    return Rpc.Enums.AnalysisType.FirstOrderLinear;
                case AnalysisType.FirstOrderNonLinear:
                    return Rpc.Enums.AnalysisType.FirstOrderNonLinear;
                case AnalysisType.SecondOrderLinear:
                    return Rpc.Enums.AnalysisType.SecondOrderLinear;
                case AnalysisType.SecondOrderNonLinear:
                    return Rpc.Enums.AnalysisType.SecondOrderNonLinear;
                case AnalysisType.GrillageChaseDown:
                    return Rpc.Enums.AnalysisType.GrillageChaseDown;
                case AnalysisType.FEChaseDown:
                    return Rpc.Enums.AnalysisType.FeChaseDown;
                case AnalysisType.FirstOrderVibration:
                    return Rpc.Enums.AnalysisType.FirstOrderVibration;
                case AnalysisType.SecondOrderBuckling:
                    return Rpc.Enums.AnalysisType.SecondOrderBuckling;
                case AnalysisType.SeismicVibration:
                    return Rpc.Enums.AnalysisType.SeismicVibration;
                case AnalysisType.FirstOrderRsaSeismic:
                    return Rpc.Enums.AnalysisType.FirstOrderRsaSeismic;
                case AnalysisType.SecondOrderRsaSeismic:
                    return Rpc.Enums.AnalysisType.SecondOrderRsaSeismic;
                case AnalysisType.SequentialLoading:
                    return Rpc.Enums.AnalysisType.SequentialLoading;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Maps RPC entity types to API ones. Two names differ only in casing: Element1D and
        /// Element2D become Element1d and Element2d.
        /// </summary>
        internal static ModelEntityType ToApi(this Rpc.Solver.ModelEntityType rpcType)
        {
            switch (rpcType)
            {
                case Rpc.Solver.ModelEntityType.Unknown:
                    return ModelEntityType.Unknown;
                case Rpc.Solver.ModelEntityType.Node:
                    return ModelEntityType.Node;
                case Rpc.Solver.ModelEntityType.Element1D:
                    return ModelEntityType.Element1d;
                case Rpc.Solver.ModelEntityType.Element2D:
                    return ModelEntityType.Element2d;
                case Rpc.Solver.ModelEntityType.Panel:
                    return ModelEntityType.Panel;
                case Rpc.Solver.ModelEntityType.Diaphragm:
                    return ModelEntityType.Diaphragm;
                case Rpc.Solver.ModelEntityType.ResultLine:
                    return ModelEntityType.ResultLine;
                case Rpc.Solver.ModelEntityType.WallLine:
                    return ModelEntityType.WallLine;
                // Unlike the AnalysisType conversions, an unmatched entity type throws
                // NotImplementedException, so a catch written for InvalidEnumArgumentException
                // will not catch it.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Inverse of the ModelEntityType ToApi above, with the same eight cases, turning Element1d
        /// back into Element1D.
        /// </summary>
        internal static Rpc.Solver.ModelEntityType ToRpc(this ModelEntityType entityType)
        {
            switch (entityType)
            {
                case ModelEntityType.Unknown:
                    return Rpc.Solver.ModelEntityType.Unknown;
                case ModelEntityType.Node:
                    return Rpc.Solver.ModelEntityType.Node;
                case ModelEntityType.Element1d:
                    return Rpc.Solver.ModelEntityType.Element1D;
                case ModelEntityType.Element2d:
                    return Rpc.Solver.ModelEntityType.Element2D;
                case ModelEntityType.Panel:
                    return Rpc.Solver.ModelEntityType.Panel;
                case ModelEntityType.Diaphragm:
                    return Rpc.Solver.ModelEntityType.Diaphragm;
                case ModelEntityType.ResultLine:
                    return Rpc.Solver.ModelEntityType.ResultLine;
                case ModelEntityType.WallLine:
                    return Rpc.Solver.ModelEntityType.WallLine;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps RPC spring stiffness kinds to API ones, one to one over eight members.
        /// </summary>
        internal static SpringStiffness ToApi(this Rpc.Solver.SpringStiffness rpcSpringStiffness)
        {
            switch (rpcSpringStiffness)
            {
                case Rpc.Solver.SpringStiffness.Unknown:
                    return SpringStiffness.Unknown;
                case Rpc.Solver.SpringStiffness.Release:
                    return SpringStiffness.Release;
                case Rpc.Solver.SpringStiffness.SpringLinear:
                    return SpringStiffness.SpringLinear;
                case Rpc.Solver.SpringStiffness.SpringNonLinear:
                    return SpringStiffness.SpringNonLinear;
                case Rpc.Solver.SpringStiffness.Fixed:
                    return SpringStiffness.Fixed;
                case Rpc.Solver.SpringStiffness.NominallyPinned:
                    return SpringStiffness.NominallyPinned;
                case Rpc.Solver.SpringStiffness.NominallyFixed:
                    return SpringStiffness.NominallyFixed;
                case Rpc.Solver.SpringStiffness.PartiallyFixed:
                    return SpringStiffness.PartiallyFixed;
                // An unmatched stiffness value throws NotImplementedException.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps RPC support types to API ones. Structure3D, SubModelTop and SubModelBottom keep
        /// their names, and Unknown is passed through as well.
        /// </summary>
        internal static SupportType ToApi(this Rpc.Solver.SupportType supportType)
        {
            switch (supportType)
            {
                case Rpc.Solver.SupportType.Unknown:
                    return SupportType.Unknown;
                case Rpc.Solver.SupportType.Structure3D:
                    return SupportType.Structure3D;
                case Rpc.Solver.SupportType.SubModelTop:
                    return SupportType.SubModelTop;
                case Rpc.Solver.SupportType.SubModelBottom:
                    return SupportType.SubModelBottom;
                // An unmatched support type throws NotImplementedException.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps the RPC modal combination method to the API one. The member name
        /// SquareRootOfSumationOfSquares is spelled the same way on both sides, so the case matches
        /// as written.
        /// </summary>
        internal static ModalCombinationMethod ToApi(this Rpc.Enums.ModalCombinationMethod modalCombinationMethod)
        {
            switch (modalCombinationMethod)
            {
                case Rpc.Enums.ModalCombinationMethod.Unknown:
                    return ModalCombinationMethod.Unknown;
                case Rpc.Enums.ModalCombinationMethod.SquareRootOfSumationOfSquares:
                    return ModalCombinationMethod.SquareRootOfSumationOfSquares;
                case Rpc.Enums.ModalCombinationMethod.CompleteQuadraticCombination:
                    return ModalCombinationMethod.CompleteQuadraticCombination;
                default:
                    // An unmatched combination method throws InvalidEnumArgumentException, the
                    // same type the AnalysisType conversions throw.
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Maps RPC panel types to API ones, one to one over six members including Wall.
        /// </summary>
        internal static PanelType ToApi(this Rpc.Solver.PanelType panelType)
        {
            switch (panelType)
            {
                case Rpc.Solver.PanelType.Unknown:
                    return PanelType.Unknown;
                case Rpc.Solver.PanelType.Shell:
                    return PanelType.Shell;
                case Rpc.Solver.PanelType.Membrane:
                    return PanelType.Membrane;
                case Rpc.Solver.PanelType.Bending:
                    return PanelType.Bending;
                case Rpc.Solver.PanelType.SemiRigid:
                    return PanelType.SemiRigid;
                case Rpc.Solver.PanelType.Wall:
                    return PanelType.Wall;
                // An unmatched panel type throws InvalidOperationException, which differs from the
                // exception every other method in this class throws.
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Maps the RPC result line side to the API side. Unknown, Left and Right are the only
        /// cases.
        /// </summary>
        internal static ResultLineSide ToApi(this Rpc.Enums.ResultLineSide resultLineSide)
        {
            switch (resultLineSide)
            {
                case Rpc.Enums.ResultLineSide.Unknown:
                    return ResultLineSide.Unknown;
                case Rpc.Enums.ResultLineSide.Left:
                    return ResultLineSide.Left;
                case Rpc.Enums.ResultLineSide.Right:
                    return ResultLineSide.Right;
                // An unmatched side value throws InvalidEnumArgumentException.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
