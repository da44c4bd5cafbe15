/*
 * Declares managed bindings for a COM server: three ComImport classes whose extern members the
 * runtime forwards to the wrapped COM object, the interfaces they implement, and enums whose
 * members cross the boundary as plain integers. Most interfaces are IDispatch-based, so calls bind
 * by dispatch ID; IRunStatus is IUnknown-based, so its calls bind by slot order. The event
 * provider runs in a fixed order: its constructor stores a connection point container, Init looks
 * up one connection point and creates an empty sink list, and Dispose unadvises each sink's cookie
 * and then releases the connection point. The sink helper's only state is the cookie that Dispose
 * later hands back to Unadvise.
 */
namespace Drarovex.Interop.STaggerFAPI {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <include file='doc\_DCT_STaggerFAPIEvents_SinkHelper.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_SinkHelper"]/*' />
    /// <internalonly/>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DCT_STaggerFAPIEvents_SinkHelper : _DCT_STaggerFAPIEvents {
        
        
        
        /// <summary>
        /// Holds the cookie that IConnectionPoint.Advise returns for this sink; the provider's
        /// Dispose passes exactly this value to Unadvise, so changing it after the sink is advised
        /// makes that Unadvise target a different connection or fail.
        /// </summary>
        public int m_dwCookie;
        
        
        /// <include file='doc\_DCT_STaggerFAPIEvents_SinkHelper.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_SinkHelper._DCT_STaggerFAPIEvents_SinkHelper"]/*' />
        /// <internalonly/>
        internal _DCT_STaggerFAPIEvents_SinkHelper() {
            // Gives the cookie a fixed starting value until Advise supplies the real one; because
            // this constructor is internal, only code in this assembly can create sink helpers.
            this.m_dwCookie = 0;
        }
    }
    
    /// <include file='doc\_DCT_STaggerFAPIEvents_EventProvider.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_EventProvider"]/*' />
    /// <internalonly/>
    internal sealed partial class _DCT_STaggerFAPIEvents_EventProvider : _DCT_STaggerFAPIEvents_Event, System.IDisposable {
        
        
        
        /// <summary>
        /// The event source cast from the constructor argument; Init asks it once for a single
        /// connection point, and Dispose does not release it, only the connection point obtained
        /// from it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sink helpers whose cookies Dispose walks in insertion order; Init creates it empty and
        /// Dispose sets it to null, always together with m_ConnectionPoint, so neither is set
        /// without the other.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// The connection point found by Init; Dispose uses its null check to decide whether
        /// anything needs unadvising and releasing, so a second Dispose call goes straight to
        /// SuppressFinalize.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <include file='doc\_DCT_STaggerFAPIEvents_EventProvider.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_EventProvider.Init"]/*' />
        /// <internalonly/>
        private void Init() {
            // Init has to run before any sink is tracked, because it fixes the connection point
            // and creates the list that Dispose later depends on; the steps go lookup, store, then
            // allocate the list.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            // The Guid(byte[]) constructor needs exactly sixteen bytes and throws
            // ArgumentException for any other length; the bytes select which connection point the
            // container is asked for, so they must stay exactly as written and in this order.
            System.Guid eventsGuid = new System.Guid(new byte[] {
                        229,
                        159,
                        39,
                        201,
                        242,
                        24,
                        211,
                        17,
                        153,
                        208,
                        0,
                        192,
                        79,
                        132,
                        57,
                        98});
            // Asks the container for that one connection point; the ComTypes declaration turns a
            // failing HRESULT, such as a container that offers no such point, into an exception,
            // and in that case neither field below is assigned.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out pICP);
            // Keeps the returned connection point for later Unadvise calls; from this assignment
            // on, Dispose treats the provider as connected.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pICP));
            // Each Init call allocates a fresh empty list, so running Init a second time would
            // replace the list and Dispose would no longer see sinks tracked before that.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <include file='doc\_DCT_STaggerFAPIEvents_EventProvider.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_EventProvider._DCT_STaggerFAPIEvents_EventProvider"]/*' />
        /// <internalonly/>
        public _DCT_STaggerFAPIEvents_EventProvider(object container) {
            // Only stores the container and does no lookup; the cast throws InvalidCastException
            // if the object lacks IConnectionPointContainer, while a null argument passes the cast
            // and fails only when Init calls through it.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <include file='doc\_DCT_STaggerFAPIEvents_EventProvider.uex' path='docs/doc[@for="_DCT_STaggerFAPIEvents_EventProvider.System.IDisposable.Dispose"]/*' />
        /// <internalonly/>
        public void Dispose() {
            // Skips all release work when Init never ran or Dispose already ran, since both leave
            // m_ConnectionPoint null; the SuppressFinalize call below still runs in every case.
            if (this.m_ConnectionPoint != null) {
                // Each element is cast to the sink helper type as it is read, so an element of any
                // other type raises InvalidCastException here; for two sinks holding cookies 3 and
                // 7, Unadvise is called with 3 and then with 7.
                foreach (_DCT_STaggerFAPIEvents_SinkHelper sink in this.m_aEventSinkHelpers) {
                    // Disconnects one sink by its cookie; this has to happen before the release
                    // below, because Unadvise is called through the same connection point
                    // reference.
                    this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // Drops the runtime callable wrapper's reference to the connection point; after
                // this the wrapper is not to be called again, which is why the field is cleared on
                // the next line.
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                // Clearing the field makes any later Dispose skip this block instead of calling
                // Unadvise through a released wrapper.
                this.m_ConnectionPoint = null;
                // Releases the list so the sink helpers can be collected; their cookies have
                // already been handed back through Unadvise.
                this.m_aEventSinkHelpers = null;
            }
            // Tells the garbage collector not to finalize this object, because Dispose has already
            // run the cleanup.
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <include file='doc\ApplicationClass.uex' path='docs/doc[@for="ApplicationClass"]/*' />
    [Guid("4F6B61A6-0D18-11D3-99C5-00C04F843962")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class ApplicationClass : IApplication, Application, IRunStatus {
        
        /// <summary>
        /// The runtime supplies the body of each extern member and forwards the call to the
        /// matching interface on the wrapped COM object, which a plain new activates through the
        /// Guid attribute; PreserveSig keeps the declared signature rather than an
        /// HRESULT-returning rewrite, and the DispId must equal the one on IApplication.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void ConvertMif();

        /// <summary>
        /// Dispatch ID 6 belongs to this class's RestoreDefaults; PathsClass and SettingsClass have
        /// their own RestoreDefaults with different IDs, and each one is reached only through its
        /// own interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern void RestoreDefaults();

        /// <summary>
        /// This class declares no fields, so any state that these Clear, Add and Convert calls
        /// change lives inside the COM object and not in managed memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void ClearResults();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void ClearAncillaryFile();

        /// <summary>
        /// The path string is marshaled as a BSTR allocated for the call and freed afterwards, and
        /// a null string arrives as a null BSTR; the bool comes back from a VARIANT_BOOL, where any
        /// nonzero value reads as true.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern bool SaveResults([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);

        /// <summary>
        /// Nothing is cached on this class, so the result is fetched from the server on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        public virtual extern bool HasDongle();
        
        /// <summary>
        /// Takes one file per call and answers with one bool, so adding a batch of names means one
        /// call and one result check for each name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern bool AddSourceFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern bool AddTranslatedFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);

        /// <summary>
        /// The enum crosses as its underlying int; SourceFileExtensions has only
        /// stfSourceFileExtMif, whose implicit value is 0, so every in-range call sends 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern bool AddSourceFiles(SourceFileExtensions Extension);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void ClearSourceFiles();

        /// <summary>
        /// TranslatedFileExtensions members have implicit values 0, 1 and 2, so passing
        /// stfTranslatedFileExtRtf sends 1; inserting or reordering members in that enum would
        /// change the numbers the server receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern bool AddTranslatedFiles(TranslatedFileExtensions Extension);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void ClearTranslatedFiles();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern void ConvertStf();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        public virtual extern void VerifySTags();

        /// <summary>
        /// Two strings are marshaled as separate BSTRs, the directory first and the name without
        /// extension second; both are plain strings, so swapping them is not caught on the managed
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        public virtual extern bool SaveAncillaryFile([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string FileNameWithoutExtension);

        /// <summary>
        /// Takes a single full path, in contrast to SaveAncillaryFile's separate directory and
        /// name; the bool carries the server's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern bool LoadAncillaryFile([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);

        /// <summary>
        /// FHidden only keeps this member out of type library browsers; managed callers and
        /// late-bound callers using dispatch ID 21 can still reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(21)]
        public virtual extern bool NextErrorMessage();

        /// <summary>
        /// Declared as short, so the result is a 16-bit value in the range −32768 through 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(22)]
        public virtual extern short GetSourceRef();

        /// <summary>
        /// Shares GetSourceRef's 16-bit return type; the managed type must match the server's
        /// declared width for the value to marshal correctly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(23)]
        public virtual extern short GetTargetRef();

        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native copy; a
        /// null BSTR comes back as null, so callers have to allow for a null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorMessage();

        /// <summary>
        /// Returns a 32-bit integer straight from the server; GetErrors, GetAlerts, GetWarnings and
        /// GetSuppressions all share this shape, with no arguments and an int result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(25)]
        public virtual extern int GetErrors();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(26)]
        public virtual extern int GetAlerts();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(27)]
        public virtual extern int GetWarnings();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(28)]
        public virtual extern int GetSuppressions();

        /// <summary>
        /// The argument is passed by value as a 16-bit integer, so only values from −32768 through
        /// 32767 can be sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(29)]
        public virtual extern void SetWorkSpaceVersion(short VersionNumber);

        /// <summary>
        /// Hidden from type library browsers like SetWorkSpaceVersion, but still reachable through
        /// dispatch ID 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWorkSpaceVersion(short VersionNumber);
        
        /// <summary>
        /// Comes from IRunStatus, an IUnknown-based interface, so it carries no DispId and binds by
        /// slot; without PreserveSig the runtime treats the native method as returning an HRESULT
        /// and throws an exception when that HRESULT signals failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetParameters([In()] int pVal1, [In()] int pVal2, [In()] int pVal3, [In()] int pVal4);
        
        /// <summary>
        /// The four out arguments are passed as pointers that the server fills in the same pVal1 to
        /// pVal4 order that SetParameters takes; if the call throws, the caller's variables are not
        /// assigned by it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern  void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }
    
    /// <include file='doc\AncillaryMode.uex' path='docs/doc[@for="AncillaryMode"]/*' />
    public enum AncillaryMode {
        /// <include file='doc\AncillaryMode.uex' path='docs/doc[@for="AncillaryMode.stfAncillaryModeCreateAncillaryFile"]/*' />
        stfAncillaryModeCreateAncillaryFile,
        
        /// <include file='doc\AncillaryMode.uex' path='docs/doc[@for="AncillaryMode.stfAncillaryModeGxtCompatible"]/*' />
        stfAncillaryModeGxtCompatible,
        
        /// <include file='doc\AncillaryMode.uex' path='docs/doc[@for="AncillaryMode.stfAncillaryModeExcludeFromTranslation"]/*' />
        stfAncillaryModeExcludeFromTranslation,
        
        /// <include file='doc\AncillaryMode.uex' path='docs/doc[@for="AncillaryMode.stfAncillaryModeInvalid"]/*' />
        stfAncillaryModeInvalid,
    }
    
    /// <include file='doc\CharacterSet.uex' path='docs/doc[@for="CharacterSet"]/*' />
    public enum CharacterSet {
        /// <include file='doc\CharacterSet.uex' path='docs/doc[@for="CharacterSet.stfCharacterSetNormal"]/*' />
        stfCharacterSetNormal,
        
        /// <include file='doc\CharacterSet.uex' path='docs/doc[@for="CharacterSet.stfCharacterSetSymbol"]/*' />
        stfCharacterSetSymbol,
    }
    
    /// <include file='doc\FileFormatForStf.uex' path='docs/doc[@for="FileFormatForStf"]/*' />
    public enum FileFormatForStf {
        /// <include file='doc\FileFormatForStf.uex' path='docs/doc[@for="FileFormatForStf.stfFileFormatAnsiText"]/*' />
        stfFileFormatAnsiText,
        
        /// <include file='doc\FileFormatForStf.uex' path='docs/doc[@for="FileFormatForStf.stfFileFormatRtf"]/*' />
        stfFileFormatRtf,
        
        /// <include file='doc\FileFormatForStf.uex' path='docs/doc[@for="FileFormatForStf.stfFileFormatTtx"]/*' />
        stfFileFormatTtx,
    }
    
    /// <include file='doc\FileNameExtension.uex' path='docs/doc[@for="FileNameExtension"]/*' />
    public enum FileNameExtension {
        /// <include file='doc\FileNameExtension.uex' path='docs/doc[@for="FileNameExtension.stfFileNameExtensionReplace"]/*' />
        stfFileNameExtensionReplace,
        
        /// <include file='doc\FileNameExtension.uex' path='docs/doc[@for="FileNameExtension.stfFileNameExtensionAppend"]/*' />
        stfFileNameExtensionAppend,
    }
    
    /// <include file='doc\IApplication.uex' path='docs/doc[@for="IApplication"]/*' />
    [Guid("C9279FFA-18F2-11D3-99D0-00C04F843962")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IApplication {        
        
        /// <summary>
        /// Calls through this IDispatch interface are resolved by dispatch ID, so these numbers,
        /// not the declaration order, must match the server; the class above repeats each ID so
        /// that both views bind to the same members.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void ConvertMif();

        /// <summary>
        /// The class implements this interface member by member, so the return type, parameters and
        /// DispId here must stay identical to those of the class's RestoreDefaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        void RestoreDefaults();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void ClearResults();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void ClearAncillaryFile();

        /// <summary>
        /// Same BSTR marshaling as on the class: a copy is made for the call and freed afterwards,
        /// and a null path is sent as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        bool SaveResults([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        bool HasDongle();
        
        /// <summary>
        /// A ComImport interface member has no body; the runtime binds the call when it is made,
        /// using the dispatch ID below.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        bool AddSourceFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        bool AddTranslatedFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);

        /// <summary>
        /// The enum argument crosses as an int, which is 0 for the single SourceFileExtensions
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        bool AddSourceFiles(SourceFileExtensions Extension);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        void ClearSourceFiles();

        /// <summary>
        /// An int cast to TranslatedFileExtensions outside 0 through 2 is not rejected on the
        /// managed side; the number is sent to the server unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        bool AddTranslatedFiles(TranslatedFileExtensions Extension);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        void ClearTranslatedFiles();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        void ConvertStf();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        void VerifySTags();

        /// <summary>
        /// The two strings are marshaled in declaration order, directory first and name without
        /// extension second, each as its own BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        bool SaveAncillaryFile([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string FileNameWithoutExtension);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        bool LoadAncillaryFile([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);

        /// <summary>
        /// Hidden from type library browsers through FHidden, but still callable by dispatch ID 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(21)]
        bool NextErrorMessage();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(22)]
        short GetSourceRef();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(23)]
        short GetTargetRef();

        /// <summary>
        /// The returned BSTR becomes a managed string and the native copy is freed; null stays
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(25)]
        int GetErrors();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(26)]
        int GetAlerts();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(27)]
        int GetWarnings();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(28)]
        int GetSuppressions();

        /// <summary>
        /// A by-value short, limited to the 16-bit range −32768 through 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(29)]
        void SetWorkSpaceVersion(short VersionNumber);

        /// <summary>
        /// Hidden like SetWorkSpaceVersion and reachable through dispatch ID 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void GetWorkSpaceVersion(short VersionNumber);
    }
    
    /// <include file='doc\IPaths.uex' path='docs/doc[@for="IPaths"]/*' />
    [Guid("C9279FFC-18F2-11D3-99D0-00C04F843962")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IPaths {        
        
        /// <summary>
        /// On IPaths this member has ID 4, not the 6 used by the application's RestoreDefaults; a
        /// call through an IPaths reference reaches only this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void RestoreDefaults();
    }
    
    /// <include file='doc\IRunStatus.uex' path='docs/doc[@for="IRunStatus"]/*' />
    [Guid("87C8D4A3-449C-4FEF-A89D-A0BC7701B0CD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [ComImport()]
    public interface IRunStatus {
        
        /// <summary>
        /// Binds by slot because IRunStatus derives from IUnknown: SetParameters takes the first
        /// slot after the IUnknown methods and GetParameters the second, so swapping these two
        /// declarations would swap which native method each name calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameters([In()] int pVal1, [In()] int pVal2, [In()] int pVal3, [In()] int pVal4);
        
        /// <summary>
        /// Each out parameter is marshaled as a pointer to a 32-bit slot that the server writes; no
        /// PreserveSig is given, so a failing HRESULT is raised as an exception and not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }
    
    /// <include file='doc\ISettings.uex' path='docs/doc[@for="ISettings"]/*' />
    [Guid("C9279FFF-18F2-11D3-99D0-00C04F843962")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ISettings {        
        
        /// <summary>
        /// Unlike the other RestoreDefaults declarations, this one returns a bool converted from
        /// VARIANT_BOOL; dispatch ID 14 must stay in step with SettingsClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        bool RestoreDefaults();
    }
    
    /// <include file='doc\IVerifierReport.uex' path='docs/doc[@for="IVerifierReport"]/*' />
    [Guid("C927A003-18F2-11D3-99D0-00C04F843962")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IVerifierReport {        
        
        /// <summary>
        /// RestoreDefaults has ID 46 on IVerifierReport; the same name carries IDs 6, 4, 14 and 46
        /// on the four interfaces here, so the interface type used for the call decides which one
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(46)]
        void RestoreDefaults();
    }
    
    /// <include file='doc\LineBreakBeforeHr.uex' path='docs/doc[@for="LineBreakBeforeHr"]/*' />
    public enum LineBreakBeforeHr {
        /// <include file='doc\LineBreakBeforeHr.uex' path='docs/doc[@for="LineBreakBeforeHr.stfLineBreakBeforeHrDontInsert"]/*' />
        stfLineBreakBeforeHrDontInsert,
        
        /// <include file='doc\LineBreakBeforeHr.uex' path='docs/doc[@for="LineBreakBeforeHr.stfLineBreakBeforeHrInsert"]/*' />
        stfLineBreakBeforeHrInsert,
    }
    
    /// <include file='doc\MarkerPlaceholders.uex' path='docs/doc[@for="MarkerPlaceholders"]/*' />
    public enum MarkerPlaceholders {
        /// <include file='doc\MarkerPlaceholders.uex' path='docs/doc[@for="MarkerPlaceholders.stfMarkerPlaceholdersInsert"]/*' />
        stfMarkerPlaceholdersInsert,
        
        /// <include file='doc\MarkerPlaceholders.uex' path='docs/doc[@for="MarkerPlaceholders.stfMarkerPlaceholdersDontInsert"]/*' />
        stfMarkerPlaceholdersDontInsert,
    }
    
    /// <include file='doc\PathsClass.uex' path='docs/doc[@for="PathsClass"]/*' />
    [Guid("C9279FFD-18F2-11D3-99D0-00C04F843962")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class PathsClass : IPaths, Paths {
        
        /// <summary>
        /// Creating PathsClass with new activates the COM class named by its Guid attribute; this
        /// member forwards to IPaths.RestoreDefaults and must keep the same dispatch ID 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void RestoreDefaults();
    }
    
    /// <include file='doc\RtfPageSize.uex' path='docs/doc[@for="RtfPageSize"]/*' />
    public enum RtfPageSize {
        /// <include file='doc\RtfPageSize.uex' path='docs/doc[@for="RtfPageSize.stfRtfPageSizeA4"]/*' />
        stfRtfPageSizeA4,
        
        /// <include file='doc\RtfPageSize.uex' path='docs/doc[@for="RtfPageSize.stfRtfPageSizeLetter"]/*' />
        stfRtfPageSizeLetter,
    }
    
    /// <include file='doc\SettingsClass.uex' path='docs/doc[@for="SettingsClass"]/*' />
    [Guid("C927A000-18F2-11D3-99D0-00C04F843962")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class SettingsClass : ISettings, Settings {
        
        /// <summary>
        /// Forwards to ISettings.RestoreDefaults and returns its bool; the class and interface must
        /// keep the same return type and ID 14, or this member no longer matches the interface
        /// member it implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern bool RestoreDefaults();
    }
    
    /// <include file='doc\SmartQuotes.uex' path='docs/doc[@for="SmartQuotes"]/*' />
    public enum SmartQuotes {
        /// <include file='doc\SmartQuotes.uex' path='docs/doc[@for="SmartQuotes.stfSmartQuotesAsText"]/*' />
        stfSmartQuotesAsText,
        
        /// <include file='doc\SmartQuotes.uex' path='docs/doc[@for="SmartQuotes.stfSmartQuotesAsTags"]/*' />
        stfSmartQuotesAsTags,
    }
    
    /// <include file='doc\SourceFileExtensions.uex' path='docs/doc[@for="SourceFileExtensions"]/*' />
    public enum SourceFileExtensions {
        /// <include file='doc\SourceFileExtensions.uex' path='docs/doc[@for="SourceFileExtensions.stfSourceFileExtMif"]/*' />
        stfSourceFileExtMif,
    }
    
    /// <include file='doc\SourceHyphenation.uex' path='docs/doc[@for="SourceHyphenation"]/*' />
    public enum SourceHyphenation {
        /// <include file='doc\SourceHyphenation.uex' path='docs/doc[@for="SourceHyphenation.stfSourceHyphenationTurnOff"]/*' />
        stfSourceHyphenationTurnOff,
        
        /// <include file='doc\SourceHyphenation.uex' path='docs/doc[@for="SourceHyphenation.stfSourceHyphenationLeaveAsIs"]/*' />
        stfSourceHyphenationLeaveAsIs,
    }
    
    /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage"]/*' />
    public enum SourceLanguage {
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageAlbanian"]/*' />
        stfSourceLanguageAlbanian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageBasque"]/*' />
        stfSourceLanguageBasque,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageBulgarian"]/*' />
        stfSourceLanguageBulgarian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageByelorussian"]/*' />
        stfSourceLanguageByelorussian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageCatalan"]/*' />
        stfSourceLanguageCatalan,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageChineseSimplified"]/*' />
        stfSourceLanguageChineseSimplified,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageChineseTraditional"]/*' />
        stfSourceLanguageChineseTraditional,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageCroatian"]/*' />
        stfSourceLanguageCroatian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageCzech"]/*' />
        stfSourceLanguageCzech,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageDanish"]/*' />
        stfSourceLanguageDanish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageDutch"]/*' />
        stfSourceLanguageDutch,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageEnglishUk"]/*' />
        stfSourceLanguageEnglishUk,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageEnglishUs"]/*' />
        stfSourceLanguageEnglishUs,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageEstonian"]/*' />
        stfSourceLanguageEstonian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageFaeroese"]/*' />
        stfSourceLanguageFaeroese,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageFinnish"]/*' />
        stfSourceLanguageFinnish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageFrench"]/*' />
        stfSourceLanguageFrench,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageFrenchCanadian"]/*' />
        stfSourceLanguageFrenchCanadian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageGerman"]/*' />
        stfSourceLanguageGerman,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageGermanSwiss"]/*' />
        stfSourceLanguageGermanSwiss,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageGreek"]/*' />
        stfSourceLanguageGreek,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageHungarian"]/*' />
        stfSourceLanguageHungarian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageIcelandic"]/*' />
        stfSourceLanguageIcelandic,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageItalian"]/*' />
        stfSourceLanguageItalian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageJapanese"]/*' />
        stfSourceLanguageJapanese,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageKorean"]/*' />
        stfSourceLanguageKorean,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageLatvian"]/*' />
        stfSourceLanguageLatvian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageLithuanian"]/*' />
        stfSourceLanguageLithuanian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageNone"]/*' />
        stfSourceLanguageNone,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageNorwegian"]/*' />
        stfSourceLanguageNorwegian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageNorwegianNynorsk"]/*' />
        stfSourceLanguageNorwegianNynorsk,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguagePolish"]/*' />
        stfSourceLanguagePolish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguagePortuguese"]/*' />
        stfSourceLanguagePortuguese,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguagePortugueseBrazilian"]/*' />
        stfSourceLanguagePortugueseBrazilian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageRomanian"]/*' />
        stfSourceLanguageRomanian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageRussian"]/*' />
        stfSourceLanguageRussian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageSerbian"]/*' />
        stfSourceLanguageSerbian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageSlovak"]/*' />
        stfSourceLanguageSlovak,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageSlovenian"]/*' />
        stfSourceLanguageSlovenian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageSpanish"]/*' />
        stfSourceLanguageSpanish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageSwedish"]/*' />
        stfSourceLanguageSwedish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageTurkish"]/*' />
        stfSourceLanguageTurkish,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageUkrainian"]/*' />
        stfSourceLanguageUkrainian,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageJapaneseWinAlign"]/*' />
        stfSourceLanguageJapaneseWinAlign,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageDutchNew"]/*' />
        stfSourceLanguageDutchNew,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageGermanNew"]/*' />
        stfSourceLanguageGermanNew,
        
        /// <include file='doc\SourceLanguage.uex' path='docs/doc[@for="SourceLanguage.stfSourceLanguageGermanSwissNew"]/*' />
        stfSourceLanguageGermanSwissNew,
    }
    
    /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage"]/*' />
    public enum TargetLanguage {
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageAlbanian"]/*' />
        stfTargetLanguageAlbanian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageBasque"]/*' />
        stfTargetLanguageBasque,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageBulgarian"]/*' />
        stfTargetLanguageBulgarian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageByelorussian"]/*' />
        stfTargetLanguageByelorussian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageCatalan"]/*' />
        stfTargetLanguageCatalan,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageChineseSimplified"]/*' />
        stfTargetLanguageChineseSimplified,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageChineseTraditional"]/*' />
        stfTargetLanguageChineseTraditional,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageCroatian"]/*' />
        stfTargetLanguageCroatian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageCzech"]/*' />
        stfTargetLanguageCzech,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageDanish"]/*' />
        stfTargetLanguageDanish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageDutch"]/*' />
        stfTargetLanguageDutch,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageEnglishUk"]/*' />
        stfTargetLanguageEnglishUk,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageEnglishUs"]/*' />
        stfTargetLanguageEnglishUs,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageEstonian"]/*' />
        stfTargetLanguageEstonian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageFaeroese"]/*' />
        stfTargetLanguageFaeroese,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageFinnish"]/*' />
        stfTargetLanguageFinnish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageFrench"]/*' />
        stfTargetLanguageFrench,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageFrenchCanadian"]/*' />
        stfTargetLanguageFrenchCanadian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageGerman"]/*' />
        stfTargetLanguageGerman,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageGermanSwiss"]/*' />
        stfTargetLanguageGermanSwiss,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageGreek"]/*' />
        stfTargetLanguageGreek,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageHungarian"]/*' />
        stfTargetLanguageHungarian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageIcelandic"]/*' />
        stfTargetLanguageIcelandic,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageItalian"]/*' />
        stfTargetLanguageItalian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageJapanese"]/*' />
        stfTargetLanguageJapanese,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageKorean"]/*' />
        stfTargetLanguageKorean,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageLatvian"]/*' />
        stfTargetLanguageLatvian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageLithuanian"]/*' />
        stfTargetLanguageLithuanian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageNone"]/*' />
        stfTargetLanguageNone,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageNorwegian"]/*' />
        stfTargetLanguageNorwegian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageNorwegianNynorsk"]/*' />
        stfTargetLanguageNorwegianNynorsk,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguagePolish"]/*' />
        stfTargetLanguagePolish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguagePortuguese"]/*' />
        stfTargetLanguagePortuguese,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguagePortugueseBrazilian"]/*' />
        stfTargetLanguagePortugueseBrazilian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageRomanian"]/*' />
        stfTargetLanguageRomanian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageRussian"]/*' />
        stfTargetLanguageRussian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageSerbian"]/*' />
        stfTargetLanguageSerbian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageSlovak"]/*' />
        stfTargetLanguageSlovak,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageSlovenian"]/*' />
        stfTargetLanguageSlovenian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageSpanish"]/*' />
        stfTargetLanguageSpanish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageSwedish"]/*' />
        stfTargetLanguageSwedish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageTurkish"]/*' />
        stfTargetLanguageTurkish,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageUkrainian"]/*' />
        stfTargetLanguageUkrainian,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageDutchNew"]/*' />
        stfTargetLanguageDutchNew,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageGermanNew"]/*' />
        stfTargetLanguageGermanNew,
        
        /// <include file='doc\TargetLanguage.uex' path='docs/doc[@for="TargetLanguage.stfTargetLanguageGermanSwissNew"]/*' />
        stfTargetLanguageGermanSwissNew,
    }
    
    /// <include file='doc\TranslatedFileExtensions.uex' path='docs/doc[@for="TranslatedFileExtensions"]/*' />
    public enum TranslatedFileExtensions {
        /// <include file='doc\TranslatedFileExtensions.uex' path='docs/doc[@for="TranslatedFileExtensions.stfTranslatedFileExtTxt"]/*' />
        stfTranslatedFileExtTxt,
        
        /// <include file='doc\TranslatedFileExtensions.uex' path='docs/doc[@for="TranslatedFileExtensions.stfTranslatedFileExtRtf"]/*' />
        stfTranslatedFileExtRtf,
        
        /// <include file='doc\TranslatedFileExtensions.uex' path='docs/doc[@for="TranslatedFileExtensions.stfTranslatedFileExtTtx"]/*' />
        stfTranslatedFileExtTtx,
    }
    
    /// <include file='doc\TranslationHyphenation.uex' path='docs/doc[@for="TranslationHyphenation"]/*' />
    public enum TranslationHyphenation {
        /// <include file='doc\TranslationHyphenation.uex' path='docs/doc[@for="TranslationHyphenation.stfTranslationHyphenationTurnOff"]/*' />
        stfTranslationHyphenationTurnOff,
        
        /// <include file='doc\TranslationHyphenation.uex' path='docs/doc[@for="TranslationHyphenation.stfTranslationHyphenationLeaveAsIs"]/*' />
        stfTranslationHyphenationLeaveAsIs,
    }
}
