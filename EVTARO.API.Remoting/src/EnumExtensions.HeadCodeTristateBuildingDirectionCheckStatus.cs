/*
 * Completes the partial converter class. It converts HeadCode back to the wire, then converts
 * three enums from the wire: Tristate from the loading messages, BuildingDirection from the
 * structure messages and CheckStatus from the solver messages. Only HeadCode has both directions;
 * the other three convert only from the wire. Every switch maps member by member, with Unknown as
 * an ordinary case.
 */
namespace EVTARO.API.Remoting
{
    using System.ComponentModel;

    internal static partial class EnumExtensions
    {
        /// <summary>
        /// Mirrors HeadCode.ToApi case for case, over the same twenty-two members. A member added
        /// to either enum needs a case in both switches, or one direction throws.
        /// </summary>
        internal static EVTARO.Rpc.Enums.HeadCode ToRpc(this HeadCode headCode)
        {
            switch (headCode)
            {
                case HeadCode.Unknown:
                    return EVTARO.Rpc.Enums.HeadCode.Unknown;
                // For example, the API's BS goes out as Bs; only the casing changes.
                case HeadCode.BS:
                    return EVTARO.Rpc.Enums.HeadCode.Bs;
                case HeadCode.AISC:
                    return EVTARO.Rpc.Enums.HeadCode.Aisc;
                case HeadCode.EC:
                    return EVTARO.Rpc.Enums.HeadCode.Ec;
                // UnitedStatesAISC maps to UnitedStatesAisc, not to the plain Aisc.
                case HeadCode.UnitedStatesAISC:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedStatesAisc;
                case HeadCode.EuropeEC:
                    return EVTARO.Rpc.Enums.HeadCode.EuropeEc;
                case HeadCode.UnitedKingdomEC:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedKingdomEc;
                case HeadCode.IrelandEC:
                    return EVTARO.Rpc.Enums.HeadCode.IrelandEc;
                case HeadCode.SingaporeEC:
                    return EVTARO.Rpc.Enums.HeadCode.SingaporeEc;
                case HeadCode.MalaysiaEC:
                    return EVTARO.Rpc.Enums.HeadCode.MalaysiaEc;
                case HeadCode.India:
                    return EVTARO.Rpc.Enums.HeadCode.India;
                case HeadCode.UnitedKingdomBS:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedKingdomBs;
                case HeadCode.SouthAfricaBS:
                    return EVTARO.Rpc.Enums.HeadCode.SouthAfricaBs;
                case HeadCode.SingaporeBS:
                    return EVTARO.Rpc.Enums.HeadCode.SingaporeBs;
                case HeadCode.MalaysiaBS:
                    return EVTARO.Rpc.Enums.HeadCode.MalaysiaBs;
                case HeadCode.Australia:
                    return EVTARO.Rpc.Enums.HeadCode.Australia;
                case HeadCode.IrelandBS:
                    return EVTARO.Rpc.Enums.HeadCode.IrelandBs;
                case HeadCode.CzechRepublicEC:
                    return EVTARO.Rpc.Enums.HeadCode.CzechRepublicEc;
                case HeadCode.EstoniaEC:
                    return EVTARO.Rpc.Enums.HeadCode.EstoniaEc;
                case HeadCode.FinlandEC:
                    return EVTARO.Rpc.Enums.HeadCode.FinlandEc;
                case HeadCode.NorwayEC:
                    return EVTARO.Rpc.Enums.HeadCode.NorwayEc;
                case HeadCode.SwedenEC:
                    return EVTARO.Rpc.Enums.HeadCode.SwedenEc;
                // A value cast from a number outside the enum lands here and throws.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Converts the wire three-state value of a combination to the API type. Unlisted values throw.
        /// </summary>
        internal static Tristate ToApi(this EVTARO.Rpc.Loading.Tristate tristate)
        {
            // Four named values pass; None is a separate case from Unknown, and each maps to the
            // API member of the same name.
            switch (tristate)
            {
                case EVTARO.Rpc.Loading.Tristate.Unknown:
                    return Tristate.Unknown;
                case EVTARO.Rpc.Loading.Tristate.None:
                    return Tristate.None;
                case EVTARO.Rpc.Loading.Tristate.Negative:
                    return Tristate.Negative;
                case EVTARO.Rpc.Loading.Tristate.Positive:
                    return Tristate.Positive;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Converts a remote building direction of a member span; values other than the three
        /// listed throw.
        /// </summary>
        internal static BuildingDirection ToApi(this EVTARO.Rpc.Structure.BuildingDirection buildingDirection)
        {
            switch (buildingDirection)
            {
                // Unknown passes through as a value like the two directions.
                case EVTARO.Rpc.Structure.BuildingDirection.Unknown:
                    return BuildingDirection.Unknown;
                case EVTARO.Rpc.Structure.BuildingDirection.Direction1:
                    return BuildingDirection.Direction1;
                case EVTARO.Rpc.Structure.BuildingDirection.Direction2:
                    return BuildingDirection.Direction2;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Wire-to-public only. An unlisted value throws InvalidEnumArgumentException.
        /// </summary>
        internal static CheckStatus ToApi(this EVTARO.Rpc.Solver.CheckStatus checkStatus)
        {
            switch (checkStatus)
            {
                // Unknown is converted like any other status, so a caller must check for it
                // instead of relying on an exception.
                case EVTARO.Rpc.Solver.CheckStatus.Unknown:
                    return CheckStatus.Unknown;
                case EVTARO.Rpc.Solver.CheckStatus.NotRequired:
                    return CheckStatus.NotRequired;
                case EVTARO.Rpc.Solver.CheckStatus.NotApplicable:
                    return CheckStatus.NotApplicable;
                case EVTARO.Rpc.Solver.CheckStatus.Pass:
                    return CheckStatus.Pass;
                case EVTARO.Rpc.Solver.CheckStatus.Warning:
                    return CheckStatus.Warning;
                // Fail, Invalid, Beyond and Error remain four separate results; none of them is
                // merged into another.
                case EVTARO.Rpc.Solver.CheckStatus.Fail:
                    return CheckStatus.Fail;
                case EVTARO.Rpc.Solver.CheckStatus.Invalid:
                    return CheckStatus.Invalid;
                case EVTARO.Rpc.Solver.CheckStatus.Beyond:
                    return CheckStatus.Beyond;
                case EVTARO.Rpc.Solver.CheckStatus.Error:
                    return CheckStatus.Error;
                // A solver status with no case throws, so a newer status would surface as an
                // exception while reading results.
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
