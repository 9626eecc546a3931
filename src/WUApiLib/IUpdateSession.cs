/*
 * Declares the dispatch interface of a Windows Update session, from which searcher, downloader and
 * installer objects are created; searching, downloading and installing each start from one of
 * these factory calls.
 */
using System.Runtime.InteropServices;

namespace WUApiLib;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComImport]
[TypeIdentifier]
[Guid("816858A4-260D-4260-933A-2585F1ABC76B")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IUpdateSession
{
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743812)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IUpdateSearcher CreateUpdateSearcher();

    /// <summary>
    /// Unlike the other two factories, this returns the UpdateDownloader type rather than an
    /// interface declared here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743813)]
    [return: MarshalAs(UnmanagedType.Interface)]
    UpdateDownloader CreateUpdateDownloader();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743814)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IUpdateInstaller CreateUpdateInstaller();
}
