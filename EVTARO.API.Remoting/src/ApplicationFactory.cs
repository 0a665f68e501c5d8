/*
 * Finds running applications through the current user's registry and opens a gRPC connection to
 * each. Under a fixed key, each subkey is named with an RPC version string, and those compatible
 * with RpcVersion hold subkeys named by local port numbers. All ports of one version are tried in
 * parallel: reachable ones are returned as Application objects, and the port subkeys of
 * unreachable ones are deleted. A missing root key gives an empty list.
 */
using Grpc.Core;
using Microsoft.Win32;
using EVTARO.Rpc;

namespace EVTARO.API.Remoting;

public static class ApplicationFactory
{
    public static async Task<IList<Application>> GetRunningApplicationsAsync()
    {
        var applications = new List<Application>();

        using (var rootKey = Registry.CurrentUser.OpenSubKey("Software\\Tekla\\Tekla Structural Designer\\Rpc", true))
        {
            if (rootKey == null)
            {
                return applications;
            }

            foreach (var rpcVersionKeyName in rootKey.GetSubKeyNames())
            {
                if (RpcVersion.IsCompatible(rpcVersionKeyName))
                {
                    using var rpcVersionKey = rootKey.OpenSubKey(rpcVersionKeyName, true);
                    var (connectTasks, portKeyNames) = ParseKeyNames(rpcVersionKey?.GetSubKeyNames() ?? []);
                    // Task.WhenAll keeps the input order, so index i here matches portKeyNames[i];
                    // a null result means that connection failed.
                    var connectedApplications = await Task.WhenAll(connectTasks);


                    for (int i = 0; i < connectedApplications.Length; i++)
                    {
                        if (connectedApplications[i] != null)
                        {
                            applications.Add(connectedApplications[i]);
                        } else
                        {
                            // The key was opened writable for this delete; if it could not be
                            // opened, the name list was empty and this loop never runs.
                            rpcVersionKey.DeleteSubKey(portKeyNames[i]);
                        }
                    }
                }
            }
        }

        return applications;
    }

    public static async Task<Application?> ConnectToRunningApplicationAsync(int port)
    {
        return await ConnectToRunningApplicationAsync("localhost", port);
    }

    public static async Task<Application?> ConnectToRunningApplicationAsync(string host, int port)
    {
        var channel = new Channel(host, port, ChannelCredentials.Insecure);
        try
        {
            // Waits at most five seconds for the channel to become ready; a timeout throws, and
            // the channel is shut down before returning null.
            await channel.ConnectAsync(DateTime.UtcNow.AddSeconds(5));
        }
        catch
        {
            await channel.ShutdownAsync();
            return null;
        }

        if (channel.State != ChannelState.Ready)
        {
            await channel.ShutdownAsync();
            return null;
        }

        // The Application takes ownership of the channel and shuts it down in Dispose.
        return new Application(channel);
    }

    internal static Tuple<List<Task<Application?>>, List<string>> ParseKeyNames(string[] keys)
    {
        var tasks = new List<Task<Application?>>(keys.Length);
        var portKeyNames = new List<string>(keys.Length);
        foreach (var key in keys)
        {
            // Names that are not integers are skipped in both lists, keeping the two lists the
            // same length and in step.
            if (Int32.TryParse(key, out var port))
            {
                portKeyNames.Add(key);
                tasks.Add(ConnectToRunningApplicationAsync(port));
            }
        }
        return Tuple.Create(tasks, portKeyNames);
    }
}
