using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

/// <summary>
/// Searches the memories' concordance for the selected text through the handler of the active window part (the
/// editing view's searches the document's translation provider). F3 is the default binding.
/// </summary>
[Shortcut(Keys.F3)]
internal class RetargetableConcordanceSearchAction : RetargetableAction
{
}
