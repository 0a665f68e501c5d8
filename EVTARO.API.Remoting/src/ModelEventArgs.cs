using System;

using EVTARO.Rpc;

namespace EVTARO.API.Remoting
{
    /// <summary>
    /// The model a document event is about
    /// </summary>
    public class ModelEventArgs : EventArgs
    {
        internal ModelEventArgs(EVTARO.Rpc.Document.ModelArgs modelArgs)
        {
            ModelId = modelArgs.ModelId.ToApi();
            Path = modelArgs.Path;
        }

        public Guid ModelId { get; }

        public string Path { get; }
    }
}
