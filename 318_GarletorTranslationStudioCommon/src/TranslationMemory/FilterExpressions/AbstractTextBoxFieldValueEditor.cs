using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	/// <summary>
	/// A field value editor that edits the value as text in a text box, its editor control.
	/// </summary>
	public abstract class AbstractTextBoxFieldValueEditor : AbstractFieldValueEditor, IDisposable
	{
		protected AbstractTextBoxFieldValueEditor()
		{
			TextBox = new TextBox();
		}

		protected TextBox TextBox { get; }

		/// <summary>The control that allows editing a field value.</summary>
		public Control EditorControl => TextBox;

		public void Dispose()
		{
			TextBox.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
