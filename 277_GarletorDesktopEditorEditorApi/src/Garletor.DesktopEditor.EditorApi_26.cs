using System;

namespace Garletor.DesktopEditor.EditorApi;

/// <summary>
/// Event flags enumeration used for determining which events specific <see cref="Garletor.DesktopEditor.EditorApi.IInteractiveCustomColumn"/>s wish to:
/// be informed about.
/// </summary>
[Flags]
public enum InteractiveEventFlags
{
    /// <summary>
    /// Bit flags: a column ORs these together, e.g. MouseDown | MouseUp = 0x05, to get only the
    /// mouse events it handles.
    /// </summary>
    None = 0x00,
    MouseDown = 0x01,
    MouseDoubleClick = 0x02,
    MouseUp = 0x04,
    MouseMove = 0x08,
    MouseRightDown = 0x10,
    MouseRightUp = 0x20,
    MouseEnteringCell = 0x40,
    MouseLeavingCell = 0x80,
    // Flags of the translation memory grid's columns: the grid handles a mouse down or double click on their cells
    // itself (the edit control doesn't hand these to the column).
    AllowOnCellMouseDown = 0x100,
    AllowOnCellMouseDoubleClick = 0x200

}

/// <summary>
/// Reflects the different markup export modes supported.
/// </summary>
public enum MarkupDisplayMode
{
    /// <summary>
    /// The target document shows the MT colors during postprocessing.
    /// </summary>
    ShowMarkup,
    /// <summary>
    /// The document is shown in full target format without MT color baltints.
    /// </summary>
    NoMarkup,
    /// <summary>
    /// The target document is shown in original format without and marking of
    /// translation insertions and deletions.
    /// </summary>
    ShowOriginal,
    /// <summary>
    /// The name the editor's markup display actions give ShowMarkup.
    /// </summary>
    IncludeMarkup = ShowMarkup,
    /// <summary>
    /// The name the editor's markup display actions give NoMarkup.
    /// </summary>
    FinalOnly = NoMarkup,
    /// <summary>
    /// The name the editor's markup display actions give ShowOriginal.
    /// </summary>
    ExcludeMarkup = ShowOriginal,
}

/// <summary>
/// Enumeration of the directions of various types of iterator move
/// </summary>
public enum Move
{
    /// <summary>
    /// Move in the forward direction by one character
    /// </summary>
    NextCharacter,

    /// <summary>
    /// Move in the backward direction by one character
    /// </summary>
    PrecedingCharacter,

    /// <summary>
    /// Move in the forward direction by one word
    /// </summary>
    NextWordStart,

    /// <summary>
    /// Move in the backward direction by one word
    /// </summary>
    PrecedingWordStart,

    /// <summary>
    /// Move to the beginning of the document
    /// </summary>
    StartOfDocument,

    /// <summary>
    /// Move to the end of the document
    /// </summary>
    EndOfDocument,

    /// <summary>
    /// Move to the start of the line of the current position
    /// </summary>
    StartOfLine,

    /// <summary>
    /// Move to the end of the line of the current position
    /// </summary>
    EndOfLine,

    /// <summary>
    /// Move to a position as near as possible on the line above the current one
    /// </summary>
    LineUp,

    /// <summary>
    /// Move to a position as near as possible on the line below the current one
    /// </summary>
    LineDown,

    /// <summary>
    /// Move to a position as near as possible on the page above the current one
    /// </summary>
    PageUp,

    /// <summary>
    /// Move to a position as near as possible on the page below the current one
    /// </summary>
    PageDown,

    /// <summary>
    /// Move to the start of the segment at the current position
    /// </summary>
    StartOfSegment,

    /// <summary>
    /// Move to the end of the segment at the current position
    /// </summary>
    EndOfSegment
}

/// <summary>
/// How is the row shaded?
/// </summary>
public enum Shading
{
    /// <summary>
    /// The row should use its fundamental color, which has been computed from its segment status.
    /// </summary>
    Undefined,

    /// <summary>
    /// The row should use the color it was assigned when the gird last showed shading.
    /// </summary>
    NotShaded,

    /// <summary>
    /// The row should use the selection color.
    /// </summary>
    Shaded
}

/// <summary>
/// The various modes of tag display
/// </summary>
public enum TagDisplayMode
{
    /// <summary>
    /// Do not display intermediate text which normally indicates a tag
    /// </summary>
    NoText,

    /// <summary>
    /// Display the ID of the tag
    /// </summary>
    TagId,

    /// <summary>
    /// Display display text of the tag
    /// </summary>
    DisplayText,

    /// <summary>
    /// Display the content of the tag
    /// </summary>
    TagContent,

    /// <summary>
    /// Unspecified tag display mode
    /// </summary>
    Unspecified,

    /// <summary>
    /// Invalid tag display mode
    /// </summary>
    Invalid,

    /// <summary>
    /// The tags' content (same as <see cref="TagContent"/>).
    /// </summary>
    Full = TagContent,

    /// <summary>
    /// The tags' display text (same as <see cref="DisplayText"/>).
    /// </summary>
    Medium = DisplayText,

    /// <summary>
    /// The tags' ids, their numbers (same as <see cref="TagId"/>).
    /// </summary>
    Compact = TagId
}

/// <summary>
/// Identifies whether the mark should be painted behind or in front of the text
/// </summary>
public enum TextMarkLayer
{
    /// <summary>
    /// The mark should be painted behind the text
    /// </summary>
    Background,

    /// <summary>
    /// The mark should be painted in front of the text
    /// </summary>
    Foreground
}
