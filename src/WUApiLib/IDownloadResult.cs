using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WUApiLib
{
    /// <summary>
    /// Late-bound dispatch interface; the result of a download run, queried only for its overall
    /// code.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("DAA4FDD0-4727-4DBE-A1E7-745DCA317144")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDownloadResult
    {
        [DispId(1610743810)]
        OperationResultCode ResultCode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743810)]
            get;
        }
    }
}
