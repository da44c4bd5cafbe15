using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// The previews shown in the file type's preview controls, in the editor's preview window.
	/// </summary>
	public interface IControlPreviewManager : IPreviewManager
	{
		/// <summary>
		/// The control of the preview last generated; null before one is.
		/// </summary>
		Control PreviewControl { get; }

		event EventHandler PreviewControlChanged;
	}
}
