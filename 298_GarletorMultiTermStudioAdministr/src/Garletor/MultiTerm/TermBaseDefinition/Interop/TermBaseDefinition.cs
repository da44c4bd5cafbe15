/*
 * Declares the COM interop surface for a termbase definition component: a processing option enum
 * and the IMtCommonAccess interface, whose string members are marshaled as BSTRs. InitConnection
 * takes a termbase object as IUnknown, a termbase name and an et_Processing value.
 */
using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.TermBaseDefinition.Interop
{
    /// <summary>
    /// The members have no explicit values, so they are 0 to 3 in declaration order and
    /// ec_PerformProcess is 2. Reordering them would change the number sent to InitConnection.
    /// </summary>
    public enum et_Processing
    {
        ec_NoPerformProcess,
        ec_OnlyPerformProcess,
        ec_PerformProcess,
        ec_ScriptProcess
    }

    [ComImport]
    [Guid("341F52D6-E403-4D78-A871-DA211D9FCBF0")]
    public interface IMtCommonAccess
    {
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObject();
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinitionName();
        
        [DispId(6)]
        void SetDefinitionName([In, MarshalAs(UnmanagedType.BStr)] string bstrObject);

        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        
        [DispId(8)]
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string bstrObject);

        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAdditionalInfo();
        
        [DispId(22)]
        void InitConnection([In, MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In, MarshalAs(UnmanagedType.BStr)] string termbaseName, [In] et_Processing eo_option);

        [DispId(24)]
        bool ShowWizardIsOK();
    }
}
