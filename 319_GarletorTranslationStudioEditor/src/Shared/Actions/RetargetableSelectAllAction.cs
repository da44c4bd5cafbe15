/*
 * Ctrl+A select-all action; all behaviour comes from RetargetableAction.
 */
using Garletor.Desktop.Platform.CommandBars;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

[Shortcut(Keys.Control | Keys.A)]
internal class RetargetableSelectAllAction : RetargetableAction
{
}
