/*
 * Managed wrapper for a COM class, whose single method call is passed by the runtime to the COM
 * object.
 */
namespace Drarovex.Interop.STaggerFAPI {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating an instance makes the runtime activate the COM class with this Guid;
    /// ClassInterfaceType.None leaves callers to use the implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("C927A004-18F2-11D3-99D0-00C04F843962")]
    public class VerifierReportClass : IVerifierReport, VerifierReport {
        /// <summary>
        /// No managed body; PreserveSig keeps the declared void signature, so no HRESULT becomes an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void RestoreDefaults() ;
    }
}
