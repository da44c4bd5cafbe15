/*
 * Declares the managed view of a COM collection of termbases, so managed code can index, count,
 * create and register termbases through a runtime-callable wrapper. ComImport together with
 * TypeIdentifier marks it as an embedded interop type that is matched to the COM interface by its
 * GUID rather than by assembly, so the GUID must stay unchanged. No member has a managed body:
 * InternalCall hands each call to the runtime, which forwards it to the COM object. With no
 * InterfaceType attribute the interface is treated as dual, so the member order fixes the vtable
 * slots and must not be rearranged.
 */
namespace Garletor.MultiTerm.TMO.Interop {
    
    
    /// <summary>
    /// Interface ITermbases 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D4352A5D-256A-4DEF-9262-4DCB48134F35")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITermbases : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Arguments:
        ///  In :[in] Index: VT_VARIANT
        /// Return Type: Termbase
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Termbase this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            // DispId 0 marks this as the default member, so late-bound callers can index the
            // collection directly. Index is marshaled as a VARIANT, so managed code can pass
            // either a number or a name; which forms are accepted, and what happens on an unknown
            // key, is decided by the COM server. The result comes back as an interface pointer
            // wrapped as Termbase.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: int
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            // Each read goes to the COM object rather than to a cached value, so it reflects the
            // collection at the moment of the call; read it again after New or Add instead of
            // reusing an earlier value.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] TermbaseName: VT_BSTR
        ///  In :[in] Description: VT_BSTR
        ///  In :[in] TermbaseDefinitionFile: VT_BSTR
        ///  In :[in] TermbaseDestinationFilePath: VT_BSTR
        /// Return Type: Termbase
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Termbase New(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TermbaseName, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TermbaseDefinitionFile, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TermbaseDestinationFilePath);
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] Path: VT_BSTR
        ///  In :[in] Name: VT_BSTR
        ///  In :[in] Description: VT_BSTR
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
    }
}
