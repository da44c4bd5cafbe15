/*
 * Termbases collection of a repository. It can be walked with foreach, indexed by a VARIANT key
 * and counted. It is extended either with New, which returns the created Termbase, or with Add,
 * which takes a path, name and description and returns nothing.
 */
namespace Garletor.Tools.GlossaryConverter.TMO17.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("B7DFA9E0-946F-428A-8552-305AC31931D5")]
    [TypeIdentifierAttribute()]
    public interface ITermbases : IEnumerable {
        
        /// <summary>
        /// A boxed int or string can be passed as the key, since the key is marshaled as a VARIANT.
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
        /// Every parameter carries OptionalAttribute, so C# callers may omit any of the four
        /// strings; those that are given are sent as BSTRs.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Termbase New([InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseName, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseDefinitionFile, [InAttribute()] [OptionalAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string TermbaseDestinationFilePath) ;
        
        /// <summary>
        /// Here all three strings are required.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Path, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Description) ;
    }
}
