/*
 * Declares COM interop interfaces for the export, import, filter, input model and layout
 * definitions of an external termbase object model. Each one is a ComImport type identified by its
 * GUID and marked TypeIdentifier for type equivalence, so calls go to the COM object and not to
 * managed code. The DispId on each member must match the dispatch ID the COM object exposes. These
 * types share names with the managed interfaces in the Termbase namespace, but they are separate
 * types.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Garletor.MultiTerm.TMO.Interop
{
    [GuidAttribute("F4184FD4-E677-4666-80E4-4F8544ACAD2F")]
    [DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface IExportDefinition
    {
        [DispId(0)]
        string Name
        {
            // InternalCall with MethodCodeType.Runtime marks this accessor as having no managed
            // body; the runtime routes the call to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void Delete();
        /// <summary>
        /// SourceIndex and TargetIndex default to empty strings, so a caller may pass only the task
        /// type. All strings cross as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void ProcessExport([In] MtTaskType Value, [In, MarshalAs(UnmanagedType.BStr)] string SourceIndex = "", [In, MarshalAs(UnmanagedType.BStr)] string TargetIndex = "");
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    /// <summary>
    /// Exposes only the filter's Name and numeric ID. Unlike the Termbase filter interface, it
    /// carries no content and no active flag.
    /// </summary>
    [GuidAttribute("8AC4141B-01ED-4734-A576-68F24A42D4D1"), DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface IFilterDefinition
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(11)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(11)]
            get;
        }
    }
    [GuidAttribute("7C958FB9-F00C-488D-845C-EF78F061F0E0"), DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface IImportDefinition
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Delete();
        /// <summary>
        /// Has the same call shape as ProcessExport, but uses DispIds 3 to 5 instead of 5 to 7, so
        /// the IDs cannot be copied between the two interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void ProcessImport([In] MtTaskType Value, [In, MarshalAs(UnmanagedType.BStr)] string SourceIndex = "", [In, MarshalAs(UnmanagedType.BStr)] string TargetIndex = "");
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName);
    }
    /// <summary>
    /// Input model and layout definitions expose only their Name through these interfaces.
    /// </summary>
    [GuidAttribute("1E7A8CF3-9321-42EE-A81D-5F2DB3EDE144"), DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface IInputModelDefinition
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    [GuidAttribute("E35BC737-A881-4E50-BB8A-320561511E6A"), DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface ILayoutDefinition
    {
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

}
