using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// COM IMessageFilter — handles calls rejected while the COM server is busy. STA threads only.
/// </summary>
[ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IOleMessageFilter
{
    /// <summary>
    /// Method order must follow the IMessageFilter vtable, so don't reorder. PreserveSig returns
    /// raw int results instead of turning failure codes into exceptions.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)] int HandleInComingCall(int dwCallType, nint hTaskCaller, int dwTickCount, nint lpInterfaceInfo);
    [MethodImpl(MethodImplOptions.PreserveSig)] int RetryRejectedCall(nint hTaskCallee, int dwTickCount, int dwRejectType);
    [MethodImpl(MethodImplOptions.PreserveSig)] int MessagePending(nint hTaskCallee, int dwTickCount, int dwPendingType);
}
