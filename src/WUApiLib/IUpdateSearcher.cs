/*
 * Declares a dispatch interface that runs a Windows Update search.
 */
using System.Runtime.InteropServices;

namespace WUApiLib;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComImport]
[TypeIdentifier]
[Guid("8F45ABF1-F9AE-4B95-A933-F0F66E5056EA")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IUpdateSearcher
{
    /// <summary>
    /// The criteria string is marshalled as a BSTR; the result comes back as an ISearchResult whose
    /// Updates hold the matching entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743820)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ISearchResult Search([In] [MarshalAs(UnmanagedType.BStr)] string criteria);
}
