/*
 * Declares a dispatch interface for installing Windows updates: a caller assigns an
 * UpdateCollection to Updates, then calls Install, which returns an IInstallationResult that holds
 * the outcome code.
 */
using System.Runtime.InteropServices;

namespace WUApiLib;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComImport]
[TypeIdentifier]
[Guid("7B929C68-CCDC-4226-96B1-8724600B54C2")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IUpdateInstaller
{
    /// <summary>
    /// Settable so that the installer can be given its update list before Install runs; Install
    /// works on the collection assigned here.
    /// </summary>
    [DispId(1610743813)]
    UpdateCollection Updates
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743818)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IInstallationResult Install();
}
