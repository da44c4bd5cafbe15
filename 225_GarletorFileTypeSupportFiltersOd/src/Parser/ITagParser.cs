/*
 * Interface for a step-by-step tag parser: callers advance with Next and, after each step, read
 * the current tag's ID, text, result type and flags. CopyCurrentTag keeps the current tag, and
 * SetStyleManager supplies the styles the parser uses.
 */
using System;

using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
  internal interface ITagParser
  {
    bool IsNeedStoring { get; }
    bool IsNeedTreating { get; }
    bool IsInTextParagraph { get; }
    bool IsTag { get; }
    TagType ResultType { get; }
    OdfSubFileInfo SubFileInfo { get; }


    Tags TagID { get; }
    string ParsedText { get; }

    TagInfo CopyCurrentTag();
    /// <summary>
    /// Progress is returned as a byte, so its value always falls between 0 and 255.
    /// </summary>
    byte Progress();
    bool Next();
    void SetStyleManager(StylesManager styleManager);
  }
}
