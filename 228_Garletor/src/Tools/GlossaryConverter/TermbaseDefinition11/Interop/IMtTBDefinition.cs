/*
 * COM interface for a termbase definition object. It extends IMtCommonAccess with a ShowWizard
 * call and three BSTR getters: GetObject, GetDefinitionName and GetDescription.
 */
namespace Garletor.Tools.GlossaryConverter.TermbaseDefinition11.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("E6CB5B1D-FD45-4366-AB47-69E034ABEB40")]
    [TypeIdentifierAttribute()]
    public interface IMtTBDefinition : IMtCommonAccess {
        
        /// <summary>
        /// Takes no arguments and returns nothing; a failing HRESULT is raised as an exception.
        /// </summary>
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
        
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetDescription() ;
    }
}
