/*
 * Declares managed COM interop types for one server: dispatch interfaces, the coclasses that
 * implement them, and enums whose integer values are passed to it. Calls on IApplication, IPaths,
 * ISettings and IVerifierReport go late-bound through IDispatch and are routed by DispId.
 * IRunStatus is an IUnknown interface, so it is reached by vtable slot instead. Each ComImport
 * class carries a CLSID, and its extern methods have no managed body; the runtime forwards every
 * call to the underlying COM object. Enum members reach the server only as their numeric values,
 * so names and declaration order carry no meaning on the wire.
 */
namespace Drarovex.Interop.STaggerIAPI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Values are out of declaration order: GxtCompatible is 1 and ExcludeFromTranslation is 2. The
    /// server receives only these numbers, so the values must not be renumbered, though members may
    /// be reordered freely.
    /// </summary>
    public enum AncillaryMode
    {
        stiAncillaryModeCreateAncillaryFile = 0,
        stiAncillaryModeExcludeFromTranslation = 2,
        stiAncillaryModeGxtCompatible = 1
    }

    /// <summary>
    /// ComImport with this CLSID and FCanCreate lets new ApplicationClass() ask COM to create the
    /// server object. ClassInterface None generates no extra class interface, so members are
    /// reached through the implemented interfaces.
    /// </summary>
    [Guid("E707CA42-295B-11D3-99D8-00C04F843962"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass : IApplication, Application, IRunStatus
    {
        /// <summary>
        /// Each DispId on this class repeats the one on the matching IApplication member.
        /// Late-bound calls are dispatched by that number, so changing it on only one side sends
        /// the call to a different server member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ConvertIASCII();
        /// <summary>
        /// The enum argument is sent as its integer, so stiSourceFileExtSty sends 2 and
        /// stiSourceFileExtIlsty sends 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool AddSourceFiles(SourceFileExtensions Extension);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool AddTranslatedFiles(TranslatedFileExtensions Extension);
        /// <summary>
        /// FHidden only hides the member from type-library browsers; it remains callable through
        /// this class and through IApplication.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x16)]
        public virtual extern short GetSourceRef();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x17)]
        public virtual extern short GetTargetRef();
        /// <summary>
        /// The server returns a BSTR, which the marshaller converts to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetErrorMessage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        public virtual extern int GetErrors();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1a)]
        public virtual extern int GetAlerts();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1b)]
        public virtual extern int GetWarnings();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1c)]
        public virtual extern int GetSuppressions();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x15)]
        public virtual extern bool NextErrorMessage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(0x1d)]
        public virtual extern void SetWorkSpaceVersion(short VersionNumber);
        /// <summary>
        /// DispId 0x1e is 30, which is the same number IApplication declares in decimal for this
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetWorkSpaceVersion(short VersionNumber);
        /// <summary>
        /// The path is marshalled as a BSTR, so a null managed string arrives at the server as a
        /// null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool LoadAncillaryFile([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern bool SaveResults([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);
        /// <summary>
        /// Dispatch arguments are positional, so Path must come before FileNameWithoutExtension,
        /// just as the IApplication declaration orders them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool SaveAncillaryFile([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string FileNameWithoutExtension);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void ClearAncillaryFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RestoreDefaults();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void VerifySTags();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void ConvertStf();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool HasDongle();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void ClearResults();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern bool AddSourceFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void ClearSourceFiles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void ClearTranslatedFiles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern bool AddTranslatedFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);
        /// <summary>
        /// SetParameters and GetParameters come from IRunStatus, an IUnknown interface with no
        /// DispIds. They lack PreserveSig, so a failing HRESULT from the server is raised as an
        /// exception rather than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }

    public enum FileFormatForStf
    {
        stiFileFormatAnsiText = 0,
        stiFileFormatRtf = 1,
        stiFileFormatTtx = 2
    }

    /// <summary>
    /// Replace is 0 and Append is 1, so default(FileNameExtension) means Replace.
    /// </summary>
    public enum FileNameExtension
    {
        stiFileNameExtensionAppend = 1,
        stiFileNameExtensionReplace = 0
    }

    /// <summary>
    /// TurnOff is 0 and LeaveAsIs is 1, so an unassigned field of this type holds TurnOff.
    /// </summary>
    public enum Hyphenation
    {
        stiHyphenationLeaveAsIs = 1,
        stiHyphenationTurnOff = 0
    }

    /// <summary>
    /// With InterfaceIsIDispatch, calls go through IDispatch and are matched by DispId. Member
    /// order here therefore does not affect binding, but each DispId must equal the server's own
    /// number.
    /// </summary>
    [ComImport, Guid("E707CA41-295B-11D3-99D8-00C04F843962"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IApplication
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ConvertIASCII();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool AddSourceFiles(SourceFileExtensions Extension);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        bool AddTranslatedFiles(TranslatedFileExtensions Extension);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x16)]
        short GetSourceRef();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x17), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        short GetTargetRef();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x18), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        int GetErrors();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1a)]
        int GetAlerts();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1b)]
        int GetWarnings();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1c)]
        int GetSuppressions();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x15), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool NextErrorMessage();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1d), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetWorkSpaceVersion(short VersionNumber);
        /// <summary>
        /// The decimal 30 equals the 0x1e used on ApplicationClass, so both declarations name the
        /// same dispatch member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(30)]
        void GetWorkSpaceVersion(short VersionNumber);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        bool LoadAncillaryFile([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        bool SaveResults([MarshalAs(UnmanagedType.BStr)] string FileNameWithFullPath);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        bool SaveAncillaryFile([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string FileNameWithoutExtension);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void ClearAncillaryFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void RestoreDefaults();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        void VerifySTags();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        void ConvertStf();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool HasDongle();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void ClearResults();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        bool AddSourceFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ClearSourceFiles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        void ClearTranslatedFiles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool AddTranslatedFile([MarshalAs(UnmanagedType.BStr)] string OneFileName);
    }

    /// <summary>
    /// RestoreDefaults uses DispId 4 here, whereas ISettings uses 13 and IVerifierReport uses 0x30.
    /// These numbers cannot be copied between interfaces.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("E707CA44-295B-11D3-99D8-00C04F843962")]
    public interface IPaths
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RestoreDefaults();
    }

    /// <summary>
    /// Because this interface derives from IUnknown, the runtime calls its members by vtable slot
    /// in declaration order. SetParameters must therefore stay first and GetParameters second, and
    /// each four-int signature must match the server's layout exactly.
    /// </summary>
    [ComImport, Guid("87C8D4A3-449C-4FEF-A89D-A0BC7701B0CD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    public interface IRunStatus
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetParameters([In] int pVal1, [In] int pVal2, [In] int pVal3, [In] int pVal4);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetParameters(out int pVal1, out int pVal2, out int pVal3, out int pVal4);
    }

    /// <summary>
    /// Unlike the RestoreDefaults members on IPaths and IVerifierReport, this one returns a bool.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("E707CA47-295B-11D3-99D8-00C04F843962"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISettings
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool RestoreDefaults();
    }

    /// <summary>
    /// 0x30 is dispatch id 48.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("E707CA4A-295B-11D3-99D8-00C04F843962")]
    public interface IVerifierReport
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x30)]
        void RestoreDefaults();
    }

    /// <summary>
    /// DontInsert is 0, so default(LineBreakBeforeHr) means no break is inserted.
    /// </summary>
    public enum LineBreakBeforeHr
    {
        stiLineBreakBeforeHrDontInsert = 0,
        stiLineBreakBeforeHrInsert = 1
    }

    /// <summary>
    /// This enum is inverted relative to LineBreakBeforeHr: Insert is 0 and DontInsert is 1, so
    /// default(MarkerPlaceholders) means Insert.
    /// </summary>
    public enum MarkerPlaceholders
    {
        stiMarkerPlaceholdersDontInsert = 1,
        stiMarkerPlaceholdersInsert = 0
    }

    /// <summary>
    /// Unlike ApplicationClass, this class lacks the FCanCreate flag. Its RestoreDefaults repeats
    /// IPaths' DispId 4.
    /// </summary>
    [Guid("E707CA45-295B-11D3-99D8-00C04F843962"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class PathsClass : IPaths, Paths
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void RestoreDefaults();
    }

    /// <summary>
    /// Translate is 0, so an unassigned value means Translate.
    /// </summary>
    public enum ReadOnlyComponents
    {
        stiReadOnlyComponentsDontTranslate = 1,
        stiReadOnlyComponentsTranslate = 0
    }

    /// <summary>
    /// A4 is 0 and Letter is 1, so default(RtfPageSize) is A4.
    /// </summary>
    public enum RtfPageSize
    {
        stiRtfPageSizeA4 = 0,
        stiRtfPageSizeLetter = 1
    }

    /// <summary>
    /// RestoreDefaults returns bool here to match ISettings; a different return type would fail to
    /// implement the interface.
    /// </summary>
    [Guid("E707CA48-295B-11D3-99D8-00C04F843962"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class SettingsClass : ISettings, Settings
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern bool RestoreDefaults();
    }

    /// <summary>
    /// AsText is 0 and AsTags is 1, so the default is AsText.
    /// </summary>
    public enum SmartQuotes
    {
        stiSmartQuotesAsTags = 1,
        stiSmartQuotesAsText = 0
    }

    /// <summary>
    /// Sty is 2 and Ilsty is 3 even though they are declared after Ildoc; only these values reach
    /// AddSourceFiles.
    /// </summary>
    public enum SourceFileExtensions
    {
        stiSourceFileExtDoc = 0,
        stiSourceFileExtIldoc = 1,
        stiSourceFileExtIlsty = 3,
        stiSourceFileExtSty = 2
    }

    /// <summary>
    /// Numbered 0 to 0x11 (17), with JapaneseWinAlign at 11, a member TargetLanguage lacks. From
    /// None onward the two enums disagree: Norwegian is 13 here but 12 in TargetLanguage. Convert
    /// between them by name, not by casting the integer.
    /// </summary>
    public enum SourceLanguage
    {
        stiSourceLanguageDanish = 0,
        stiSourceLanguageDutch = 1,
        stiSourceLanguageEnglishAus = 2,
        stiSourceLanguageEnglishUk = 3,
        stiSourceLanguageEnglishUs = 4,
        stiSourceLanguageFinnish = 5,
        stiSourceLanguageFrench = 6,
        stiSourceLanguageFrenchCanadian = 7,
        stiSourceLanguageGerman = 8,
        stiSourceLanguageItalian = 9,
        stiSourceLanguageJapanese = 10,
        stiSourceLanguageJapaneseWinAlign = 11,
        stiSourceLanguageNone = 12,
        stiSourceLanguageNorwegian = 13,
        stiSourceLanguagePortuguese = 14,
        stiSourceLanguagePortugueseBrazilian = 15,
        /// <summary>
        /// 0x10 and 0x11 are 16 and 17, continuing the sequence after 15; TargetLanguage gives
        /// Spanish 15 instead.
        /// </summary>
        stiSourceLanguageSpanish = 0x10,
        stiSourceLanguageSwedish = 0x11
    }

    /// <summary>
    /// Has 17 members numbered 0 to 16 with no gaps.
    /// </summary>
    public enum TargetLanguage
    {
        stiTargetLanguageDanish = 0,
        stiTargetLanguageDutch = 1,
        stiTargetLanguageEnglishAus = 2,
        stiTargetLanguageEnglishUk = 3,
        stiTargetLanguageEnglishUs = 4,
        stiTargetLanguageFinnish = 5,
        stiTargetLanguageFrench = 6,
        stiTargetLanguageFrenchCanadian = 7,
        stiTargetLanguageGerman = 8,
        stiTargetLanguageItalian = 9,
        stiTargetLanguageJapanese = 10,
        stiTargetLanguageNone = 11,
        stiTargetLanguageNorwegian = 12,
        stiTargetLanguagePortuguese = 13,
        stiTargetLanguagePortugueseBrazilian = 14,
        stiTargetLanguageSpanish = 15,
        stiTargetLanguageSwedish = 16
    }

    /// <summary>
    /// Txt is 0, Rtf 1, Cat 2 and Ttx 3, and these integers are what AddTranslatedFiles sends. TTX
    /// is 3 here but 2 in FileFormatForStf, so the two enums cannot be cast into each other.
    /// </summary>
    public enum TranslatedFileExtensions
    {
        stiTranslatedFileExtCat = 2,
        stiTranslatedFileExtRtf = 1,
        stiTranslatedFileExtTtx = 3,
        stiTranslatedFileExtTxt = 0
    }

    /// <summary>
    /// This class has no FCanCreate flag. Its RestoreDefaults uses 0x30 (48) to match
    /// IVerifierReport.
    /// </summary>
    [Guid("E707CA4B-295B-11D3-99D8-00C04F843962"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class VerifierReportClass : IVerifierReport, VerifierReport
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x30)]
        public virtual extern void RestoreDefaults();
    }
}
