/*
 * Has the same members as the TermbaseDefinition11 IMtTBDefinition under a different GUID: it
 * extends IMtCommonAccess with ShowWizard and three BSTR getters, GetObject, GetDefinitionName and
 * GetDescription.
 */
namespace Garletor.Tools.GlossaryConverter.TermbaseDefinition12.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("D60696D9-9EB7-4C79-8F61-98F419922D01")]
    [TypeIdentifierAttribute()]
    public interface IMtTBDefinition : IMtCommonAccess {
        
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ShowWizard() ;
        
        /// <summary>
        /// Returns a BSTR rather than a COM object, despite the name.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetObject() ;
        
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetDefinitionName() ;
        
        /// <summary>
        /// DispIds 4, 5 and 7 bind these getters to the server's members by number.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetDescription() ;
    }
}
