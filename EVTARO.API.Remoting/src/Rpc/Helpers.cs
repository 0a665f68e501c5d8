using System;

namespace EVTARO.Rpc
{
    /// <summary>
    /// Converts between System.Guid and the wire id, which carries the Guid in its "D" text form.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// A missing or empty wire id reads as Guid.Empty.
        /// </summary>
        internal static Guid ToApi(this Uuid? id)
        {
            if (id == null || string.IsNullOrEmpty(id.Value))
            {
                return Guid.Empty;
            }
            return Guid.Parse(id.Value);
        }

        internal static Uuid ToRpc(this Guid id)
        {
            return new Uuid { Value = id.ToString() };
        }
    }
}
