using System;

using EVTARO.API.Remoting.Common;
using EVTARO.API.Remoting.Materials;

namespace EVTARO.API.Remoting.Solver
{
    /// <summary>
    /// Interface panel
    /// </summary>
    public interface IPanel : IIndexed, IHaveMaterial
    {
        /// <summary>
        /// Panel type
        /// </summary>
        PanelType Type { get; }

        /// <summary>
        /// Thickness
        /// </summary>
        double Thickness { get; }

        /// <summary>
        /// Orientation
        /// </summary>
        double Orientation { get; }

        /// <summary>
        /// Divide stiffness by axis value of a panel (usually used for meshing concrete slabs for
        /// uncracked, balanced and cracked case).
        /// Divide stiffness by 3.0 for uncracked concrete slabs,
        /// Divide stiffness by 2.5 for balanced concrete slabs,
        /// Divide stiffness by 2.0 for cracked concrete slabs
        /// </summary>
        double DivideStiffnessBy { get; }

        /// <summary>
        /// Apply temperature load to integrated spans in sync with locale
        /// </summary>
        bool TemperatureLoadTarget { get; }

        /// <summary>
        /// Consider panel to be cracked at ultimate limit state
        /// </summary>
        CrackedOption AssumeCracked { get; }

        /// <summary>
        /// Source entity type
        /// </summary>
        EntityType SourceEntityType { get; }

        /// <summary>
        /// Source entity index
        /// </summary>
        int SourceEntityIndex { get; }

        /// <summary>
        /// Source entity span
        /// </summary>
        int SourceEntitySpan { get; }

        #region

        /// <summary>
        /// Count of source identifiers by which a panel was formed
        /// </summary>
        int CountOfSlabItems { get; }

        /// <summary>
        /// Retrieve panel identifier by index
        /// </summary>
        /// <param name="index">Zero-based index of the panel</param>
        /// <returns></returns>
        int GetSlabItem(int index);

        #endregion
    }
}
