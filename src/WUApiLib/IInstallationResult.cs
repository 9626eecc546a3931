/*
 * Declares a late-bound view of a Windows Update installation result that exposes only its overall
 * outcome code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace WUApiLib
{
    [ComImport]
    [TypeIdentifier]
    [Guid("A43C56D6-7451-48D4-AF96-B6CD2D0D9B7A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInstallationResult
    {
        /// <summary>
        /// Read through IDispatch by dispatch id; the value is one of the OperationResultCode
        /// members.
        /// </summary>
        [DispId(1610743811)]
        OperationResultCode ResultCode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743811)]
            get;
        }
    }
}
