/*
 * Declares a dispatch interface for a Windows Update search result, exposing only the collection
 * of updates the search found.
 */
using System.Runtime.InteropServices;

namespace WUApiLib;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[ComImport]
[TypeIdentifier]
[Guid("D40CFF62-E08C-4498-941A-01E25F0FD33C")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ISearchResult
{
    /// <summary>
    /// The COM interface pointer comes back marshalled as UpdateCollection.
    /// </summary>
    [DispId(1610743811)]
    UpdateCollection Updates
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
}
