/*
 * COM collection of termbases in a repository. It can be walked with foreach, indexed by a VARIANT
 * key and counted. A termbase can be created with New, which returns the new Termbase, or given to
 * Add as a path, name and description, which returns nothing.
 */
namespace Garletor.Tools.GlossaryConverter.TMO12.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("C11F5A47-53F7-4F7A-AB63-AAF05DEA763E")]
    [TypeIdentifierAttribute()]
    public interface ITermbases : IEnumerable {
        
        /// <summary>
        /// The key is marshaled as a VARIANT, so a boxed int or string can be passed.
        /// </summary>
        [DispIdAttribute(0)]
        Termbase this[[InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object Index] {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(0)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispIdAttribute(1)]
        int Count {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// All four parameters carry OptionalAttribute, so C# callers may leave out any of them;
        /// each one that is given is sent as a BSTR.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Termbase New([InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseName, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseDefinitionFile, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseDestinationFilePath) ;
        
        /// <summary>
        /// Unlike New, every argument here is required.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description) ;
    }
}
