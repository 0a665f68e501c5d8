using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// The section catalogs the program holds.
    /// </summary>
    public interface ISectionFactory
    {
        /// <summary>
        /// The catalog's sections of one head code and group.
        /// </summary>
        Task<IEnumerable<ISection>> GetNonParametricSectionsAsync(HeadCode headCode, SectionGroup group, CancellationToken ct = default);
    }
}
