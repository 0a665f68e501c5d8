namespace EVTARO.Rpc
{
    /// <summary>
    /// The version of the RPC contract this library speaks; the server reports its own in
    /// ApplicationInfoResponse.RpcVersion.
    /// </summary>
    internal static class RpcVersion
    {
        public const string Current = "1.0";

        internal static bool IsCompatible(string version)
        {
            return version == Current;
        }
    }
}
