/*
 * Declares a dispatch interface for one Windows Update entry, exposing its title, whether its
 * licence terms are accepted, and a method that accepts them.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace WUApiLib;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComImport]
[TypeIdentifier]
[Guid("6A92B07A-D821-4682-B423-5C805022CC4D")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[DefaultMember("Title")]
public interface IUpdate
{
    /// <summary>
    /// Dispatch id 0 makes Title the default member, matching the DefaultMember attribute on the
    /// interface.
    /// </summary>
    [DispId(0)]
    string Title
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Whether the update's licence terms are accepted; an update is installed only once they are.
    /// </summary>
    [DispId(1610743817)]
    bool EulaAccepted
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743817)]
        get;
    }

    /// <summary>
    /// Accepting the terms changes what EulaAccepted reads back; the call goes to the COM object
    /// through IDispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743847)]
    void AcceptEula();
}
