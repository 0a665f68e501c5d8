using System;
using System.Runtime.InteropServices;

namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// An OLE message filter that teaches COM to retry a remote (EXE-server)
/// call whenever the callee is busy ("application is busy" / RPC_E_CALL_REJECTED).
/// Installing this filter makes COM retry transparently.
/// </summary>
internal sealed class ExcelComMessageFilter : IOleMessageFilter
{
    private const int SERVERCALL_ISHANDLED = 0;
    private const int SERVERCALL_RETRYLATER = 2;
    private const int PENDINGMSG_WAITDEFPROCESS = 2;

    /// <summary>How long COM waits before retrying a rejected call.</summary>
    private const int RetryDelayMs = 250;

    /// <summary>Give up after this much total wait on one rejected call.</summary>
    private const int MaxRetryWaitMs = 30000;

    [DllImport("ole32.dll")]
    private static extern int CoRegisterMessageFilter(
        IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

    /// <summary>
    /// Registers this filter for the calling (STA) thread and returns a token
    /// whose disposal restores whatever filter was registered before.
    /// </summary>
    public static IDisposable Register()
    {
        var active = new ExcelComMessageFilter();
        // The filter only applies to an STA thread, and the HRESULT is ignored. previous may be
        // null when no filter was registered before.
        CoRegisterMessageFilter(active, out var previous);
        return new Registration(active, previous);
    }

    public int HandleInComingCall(int dwCallType, nint hTaskCaller, int dwTickCount, nint lpInterfaceInfo)
    {
        // We are an out-of-process client; just let the call be handled.
        return SERVERCALL_ISHANDLED;
    }

    /// <summary>
    /// dwTickCount is the time in milliseconds since the call was first rejected. Returning -1
    /// cancels the call, and the caller sees the rejection as a failure.
    /// </summary>
    public int RetryRejectedCall(nint hTaskCallee, int dwTickCount, int dwRejectType)
    {
        // Only "retry later" rejections are retried. Any other reject type fails at once.
        if (dwRejectType != SERVERCALL_RETRYLATER)
            return -1; // cancel

        // The call is retried every 250 ms until 30000 ms have passed, which gives at most about
        // 120 attempts.
        return dwTickCount < MaxRetryWaitMs ? RetryDelayMs : -1;
    }

    public int MessagePending(nint hTaskCallee, int dwTickCount, int dwPendingType)
    {
        // Keep waiting for the pending call.
        return PENDINGMSG_WAITDEFPROCESS;
    }

    /// <summary>
    /// Restores the previously registered filter when disposed.
    /// </summary>
    private sealed class Registration : IDisposable
    {
        private IOleMessageFilter? _active;
        private IOleMessageFilter? _previous;

        public Registration(IOleMessageFilter active, IOleMessageFilter? previous)
        {
            _active = active;
            _previous = previous;
        }

        public void Dispose()
        {
            // A second Dispose does nothing. Dispose on the registering thread, because filters
            // are per thread.
            if (_active is null) return;
            CoRegisterMessageFilter(_previous!, out _);
            _active = null;
            _previous = null;
        }
    }
}
