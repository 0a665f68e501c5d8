/*
 * Turns an RPC extended section into a read-only IExtendedSection and picks which data to read by
 * section type. The constructor converts the RPC type first, then branches on the converted value.
 * Solver springs fill only SpringSection, and link elements fill only a three-direction
 * LinkElementSection. Every other type, Unknown included, copies six solver properties from the
 * RPC SolverSection. ToRpc, in the same file, converts catalog section groups in the other
 * direction.
 */
using System;

using EXT = EVTARO.Rpc.Sections.ExtendedSection;
using EXTT = EVTARO.Rpc.Sections.ExtendedSectionType;

namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// Holds the depth, breadth and name that every section type has, plus exactly one kind of
    /// stiffness data. Properties that the chosen branch does not use read as 0 or null.
    /// </summary>
    internal class ExtendedSection : IExtendedSection
    {
        #region Constructors

        internal ExtendedSection(EXT extendedSection)
        {
            // Must be set before the switch, because the switch reads the converted ExtendedType
            // and not the RPC value. An unmapped RPC type throws InvalidOperationException here,
            // and no section is built.
            this.ExtendedType = extendedSection.Type.ToApi();
            this.TotalDepth = extendedSection.TotalDepth;
            this.TotalBreadth = extendedSection.TotalBreadth;
            this.Name = extendedSection.Name;

            switch (ExtendedType)
            {
                // A solver spring has no cross-section properties, so all six read as 0 and only
                // SpringSection is filled. LinkElementSection is never assigned in this branch and
                // stays null.
                case ExtendedSectionType.SolverSpring:
                    this.TorsionConstant = default(double);
                    this.MajorAxisSecondMomentOfArea = default(double);
                    this.MinorAxisSecondMomentOfArea = default(double);
                    this.CrossSectionalArea = default(double);
                    this.ShearAreaLoadedParallelToMinorAxis = default(double);
                    this.ShearAreaLoadedParallelToMajorAxis = default(double);
                    this.SpringSection = new SpringSection(extendedSection.SpringSection);
                    break;

                // A link element also zeroes the six section properties and sets SpringSection to
                // null. Its stiffness comes only from the LinkElementSection with its three
                // directional springs.
                case ExtendedSectionType.LinkElement:
                    this.TorsionConstant = default(double);
                    this.MajorAxisSecondMomentOfArea = default(double);
                    this.MinorAxisSecondMomentOfArea = default(double);
                    this.CrossSectionalArea = default(double);
                    this.ShearAreaLoadedParallelToMinorAxis = default(double);
                    this.ShearAreaLoadedParallelToMajorAxis = default(double);
                    this.SpringSection = null;
                    this.LinkElementSection = new LinkElementSection(extendedSection.LinkElementSection);
                    break;

                // Covers Unknown, Simple, Encased, Westok, ConcreteFilled and SolverElement. Each
                // copies the torsion constant, both second moments, the area and both shear areas
                // from SolverSection, and leaves both spring properties null. For example, a
                // Simple section with area 0.01 reports CrossSectionalArea 0.01 and SpringSection
                // null.
                default:
                    this.TorsionConstant = extendedSection.SolverSection.TorsionConstant;
                    this.MajorAxisSecondMomentOfArea = extendedSection.SolverSection.MajorAxisSecondMomentOfArea;
                    this.MinorAxisSecondMomentOfArea = extendedSection.SolverSection.MinorAxisSecondMomentOfArea;
                    this.CrossSectionalArea = extendedSection.SolverSection.CrossSectionalArea;
                    this.ShearAreaLoadedParallelToMinorAxis = extendedSection.SolverSection.ShearAreaLoadedParallelToMinorAxis;
                    this.ShearAreaLoadedParallelToMajorAxis = extendedSection.SolverSection.ShearAreaLoadedParallelToMajorAxis;
                    this.SpringSection = null;
                    break;
            }
        }

        #endregion

        #region IExtendedSection Implementation

        public ExtendedSectionType ExtendedType { get; }

        public double TotalDepth { get; }

        public double TotalBreadth { get; }

        public string Name { get; }

        public double TorsionConstant { get; }

        public double MajorAxisSecondMomentOfArea { get; }

        public double MinorAxisSecondMomentOfArea { get; }

        public double CrossSectionalArea { get; }

        public double ShearAreaLoadedParallelToMinorAxis { get; }

        public double ShearAreaLoadedParallelToMajorAxis { get; }

        /// <summary>
        /// Non-null only for SolverSpring sections.
        /// </summary>
        public ISpringSection SpringSection { get; }

        /// <summary>
        /// Non-null only for LinkElement sections, so ExtendedType tells a caller which of the two
        /// spring properties it may read.
        /// </summary>
        public ILinkElementSection LinkElementSection { get; }

        #endregion
    }

    /// <summary>
    /// Converts section enums between the RPC and API layers, in both directions. It is a separate,
    /// non-partial class from the EnumExtensions classes in the Materials and Reinforcement
    /// namespaces.
    /// </summary>
    internal static class EnumExtensions
    {
        /// <summary>
        /// One case per member across the eight section types. Anything else throws
        /// InvalidOperationException, which the ExtendedSection constructor lets propagate.
        /// </summary>
        internal static ExtendedSectionType ToApi(this EXTT extendedSectionType)
        {
            switch (extendedSectionType)
            {
                case EXTT.Unknown:
                    return ExtendedSectionType.Unknown;
                case EXTT.Simple:
                    return ExtendedSectionType.Simple;
                case EXTT.Encased:
                    return ExtendedSectionType.Encased;
                case EXTT.Westok:
                    return ExtendedSectionType.Westok;
                case EXTT.ConcreteFilled:
                    return ExtendedSectionType.ConcreteFilled;
                case EXTT.SolverElement:
                    return ExtendedSectionType.SolverElement;
                case EXTT.SolverSpring:
                    return ExtendedSectionType.SolverSpring;
                case EXTT.LinkElement:
                    return ExtendedSectionType.LinkElement;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Converts an API catalog section group into the RPC catalog value. Each
        /// underscore-separated constant becomes its Pascal-cased RPC name; for example, SG_2LLBB
        /// becomes Sg2Llbb and SG_HSSR becomes SgHssr.
        /// </summary>
        internal static EVTARO.Rpc.Catalog.SectionGroup ToRpc(this SectionGroup sectionGroup)
        {
            switch (sectionGroup)
            {
                case SectionGroup.SG_W:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgW;
                case SectionGroup.SG_HP:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHp;
                case SectionGroup.SG_S:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgS;
                case SectionGroup.SG_WT:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgWt;
                case SectionGroup.SG_C:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgC;
                case SectionGroup.SG_MC:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgMc;
                case SectionGroup.SG_L:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgL;
                case SectionGroup.SG_2L:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2L;
                case SectionGroup.SG_2LLBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Llbb;
                case SectionGroup.SG_2LSBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Lsbb;
                case SectionGroup.SG_2CBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Cbb;
                case SectionGroup.SG_HSSS:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHsss;
                case SectionGroup.SG_HSSR:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHssr;
                case SectionGroup.SG_HSSC:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHssc;
                case SectionGroup.SG_PIPE:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgPipe;
                case SectionGroup.SG_BAR:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgBar;
                case SectionGroup.SG_FLT:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgFlt;
                case SectionGroup.SG_ROD:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgRod;
                // All eighteen groups are listed, and any other value throws
                // InvalidEnumArgumentException. The exception type is written out in full because
                // only System is imported.
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException();
            }
        }
    }
}
