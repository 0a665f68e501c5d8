using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace EVTARO.API.Remoting.Materials
{
    /// <summary>
    /// The material catalogs the program holds.
    /// </summary>
    public interface IMaterialFactory
    {
        /// <summary>
        /// The catalog's materials of one head code and type.
        /// </summary>
        Task<IEnumerable<IMaterial>> GetMaterialsAsync(HeadCode headCode, MaterialType type, CancellationToken ct = default);
    }
}
