/*
 * Lists the outcome states of a Windows Update operation.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace WUApiLib
{
    /// <summary>
    /// Members take the implicit values 0 through 5 in order, so orcSucceeded is 2 and orcFailed is
    /// 4.
    /// </summary>
    [TypeIdentifier("b596cc9f-56e5-419e-a622-e01bb457431e", "WUApiLib.OperationResultCode")]
    public enum OperationResultCode
    {
        orcNotStarted,
        orcInProgress,
        orcSucceeded,
        orcSucceededWithErrors,
        orcFailed,
        orcAborted
    }
    
}
