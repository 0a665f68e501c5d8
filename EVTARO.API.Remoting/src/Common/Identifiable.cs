namespace EVTARO.API.Remoting.Common
{
    using System;

    /// <summary>
    /// Captures an id (useful for base classes only)
    /// </summary>
    class Identifiable : IIdentifiable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">identity</param>
        protected Identifiable(Guid id)
        {
            Id = id;
        }

        /// <summary>
        /// Unique identifier
        /// </summary>
        public Guid Id { get; }
    }
}
