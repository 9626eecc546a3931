using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace WUApiLib;

/// <summary>The IUpdateCollection interface represents a collection of updates.</summary>
[ComImport]
[TypeIdentifier]
[Guid("07F7438C-7709-4CA5-B518-91279288134E")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IUpdateCollection : IEnumerable
{
    /// <summary>Retrieves or sets an Update at a particular index of the collection.</summary>
    /// <param name="index">The index of the Update.</param>
    /// <returns>The Update at the position specified by <paramref name="index" />.</returns>
    [DispId(0)]
    IUpdate this[[In] int index]
    {
        // The getter and setter share DispId 0, making this the default member for indexing.
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        // Replaces the entry at an existing index; appending goes through Add instead.
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>Returns an enumerator over the Updates in the collection.</summary>
    /// <returns>An enumerator for the collection.</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();

    /// <summary>Retrieves the number of Updates in the collection.</summary>
    /// <returns>The number of Updates in the collection.</returns>
    [DispId(1610743809)]
    int Count
    {
        // Zero for an empty collection; indexing runs from zero to Count minus one.
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743809)]
        get;
    }

    /// <summary>Adds an Update to a collection.</summary>
    /// <param name="value">An IUpdate to be added to the collection.</param>
    /// <returns>The index of the added Update in the collection.</returns>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610743811)]
    int Add([In] [MarshalAs(UnmanagedType.Interface)] IUpdate value);
}
