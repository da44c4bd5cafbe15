using System;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Specifies the identifiers to indicate the return value of a dialog box.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        /// <summary>
        /// The dialog box return value is OK (usually sent from a button labeled OK).
        /// </summary>
        OK = 0x0001,
        /// <summary>
        /// The dialog box return value is Ignore All (usually sent from a button labeled Ignore All).
        /// </summary>
        IgnoreAll = 0x0002,
        /// <summary>
        /// The dialog box return value is Cancel (usually sent from a button labeled Cancel).
        /// </summary>
        Cancel = 0x0004,
        /// <summary>
        /// This button is not actually of a specific return type. It is used to indicate that the message box should display a help button.
        /// </summary>
        Help = 0x0008,
        /// <summary>
        /// The dialog box return value is Yes (usually sent from a button labeled Yes).
        /// </summary>
        Yes = 0x0010,
        /// <summary>
        /// The dialog box return value is No (usually sent from a button labeled No).
        /// </summary>
        No = 0x0020,
        /// <summary>
        /// The dialog box return value is ToAll (usually sent from a button labeled Apply to all).
        /// </summary>
        YesToAll = 0x0040,
        /// <summary>
        /// The dialog box return value is No to All (usually sent from a button labeled No to all).
        /// </summary>
        NoToAll = 0x0080,
        /// <summary>
        /// The dialog box return value is Close (usually sent from a button labeled Close).
        /// </summary>
        Close = 0x0100,
        /// <summary>
        /// The Close button of a button panel that also has Apply: the same value as Close.
        /// </summary>
        ApplyClose = Close,
        /// <summary>
        /// The dialog box return value is Apply (usually sent from a button labeled Apply).
        /// </summary>
        Apply = 0x0200,
        /// <summary>
        /// The dialog box return value is Add Reference File (usually sent from a button labeled Add Reference File).
        /// </summary>
        AddReferenceFile = 0x0400,
        /// <summary>
        /// The dialog box return value is Add Source File (usually sent from a button labeled Add Source File).
        /// </summary>
        AddSourceFile = 0x0800,
        /// <summary>
        /// The add reference file button of a button panel: the same value as AddReferenceFile.
        /// </summary>
        AddNewReference = AddReferenceFile,
        /// <summary>
        /// The add source file button of a button panel: the same value as AddSourceFile.
        /// </summary>
        AddNewSource = AddSourceFile,
        /// <summary>
        /// The message box contains: OK, Ignore All and Cancel buttons.
        /// </summary>
        OKIgnoreAllCancel = OK | IgnoreAll | Cancel,
        /// <summary>
        /// The message box contains: OK and Help buttons.
        /// </summary>
        OKHelp = OK | Help,
        /// <summary>
        /// The message box contains: Add Reference File and Add Source File buttons.
        /// </summary>
        AddReferenceFileAddSourceFile = AddReferenceFile | AddSourceFile,
        /// <summary>
        /// The message box contains: Close and Help buttons.
        /// </summary>
        CloseHelp = Close | Help,
        /// <summary>
        /// The message box contains: OK and Cancel buttons.
        /// </summary>
        OKCancel = OK | Cancel,
        /// <summary>
        /// The message box contains: OK, Cancel and Help buttons.
        /// </summary>
        OKCancelHelp = OK | Cancel | Help,
        /// <summary>
        /// The message box contains: Yes and No buttons.
        /// </summary>
        YesNo = Yes | No,
        /// <summary>
        /// The message box contains: Yes, No and Cancel buttons.
        /// </summary>
        YesNoCancel = Yes | No | Cancel,
        /// <summary>
        /// The message box contains: Yes, No, Cancel and Help buttons.
        /// </summary>
        YesNoCancelHelp = Yes | No | Cancel | Help,
        /// <summary>
        /// The message box contains: Yes, No, Yes to all and No to all buttons.
        /// </summary>
        YesNoYesToAllNoToAll = YesNo | YesToAll | NoToAll,
        /// <summary>
        /// The message box contains: Yes, No, Yes to all, No to all and Cancel buttons.
        /// </summary>
        YesNoYesToAllNoToAllCancel = YesNo | YesToAll | NoToAll | Cancel
    }
}
