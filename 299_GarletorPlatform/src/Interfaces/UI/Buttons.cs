using System;

namespace Garletor.Platform.Interfaces.UI
{
    /// <summary>
    /// Each single button owns one bit, so any set is a bitwise OR and tests use HasFlag or a mask.
    /// </summary>
    [Flags]
    public enum Buttons
    {
        None = 0,
        OK = 1,
        /// <summary>
        /// Another name of OK, which some callers use.
        /// </summary>
        Ok = OK,
        IgnoreAll = 1 << 1,
        Cancel = 1 << 2,
        Help = 1 << 3,
        Yes = 1 << 4,
        YES = Yes,
        /// <summary>The affirmative answer of a question (Yes).</summary>
        Primary = Yes,
        /// <summary>The Yes answer of a Yes/No question, as some callers name it.</summary>
        YesNo_Yes = Yes,
        /// <summary>Yes, as some callers spell it.</summary>
        yes = Yes,
        No = 1 << 5,
        /// <summary>The No answer of a Yes/No question (or its cancel), as some callers name it.</summary>
        Cancel_No = No,
        YesToAll = 1 << 6,
        NoToAll = 1 << 7,
        Close = 1 << 8,
        Apply = 1 << 9,
        AddReferenceFile = 1 << 10,
        /// <summary>
        /// New buttons must take the next free power of two, or sets would overlap.
        /// </summary>
        AddSourceFile = 1 << 11,

        OKIgnoreAllCancel = OK | IgnoreAll | Cancel,
        OKHelp = OK | Help,
        AddReferenceFileAddSourceFile = AddReferenceFile | AddSourceFile,
        CloseHelp = Close | Help,
        OKCancel = OK | Cancel,
        OKCancelHelp = OK | Cancel | Help,
        YesNo = Yes | No,
        YesNoCancel = Yes | No | Cancel,
        YesNoCancelHelp = Yes | No | Cancel | Help,
        YesNoYesToAllNoToAll = Yes | No | YesToAll | NoToAll,
        YesNoYesToAllNoToAllCancel = Yes | No | YesToAll | NoToAll | Cancel,
        /// <summary>
        /// OR with None adds no bit, so this equals Cancel | Close.
        /// </summary>
        CancelCloseNone = Cancel | Close | None
    }
}
