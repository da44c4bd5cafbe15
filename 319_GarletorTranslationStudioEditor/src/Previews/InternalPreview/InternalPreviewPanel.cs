/*
 * A bare WinForms Panel tagged as IInternalUIControl, adding no behavior.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Previews.InternalPreview
{
	public class InternalPreviewPanel : Panel, IInternalUIControl
	{
		public InternalPreviewPanel()
		{
		}
	}
}
