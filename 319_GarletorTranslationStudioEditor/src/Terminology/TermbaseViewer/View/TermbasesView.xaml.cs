using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer.View
{
	/// <summary>
	/// Exported View - Must derive from IInternalUIControl
	/// </summary>
	public sealed partial class TermbasesView : UserControl, IInternalUIControl, IDisposable
	{

		#region Constructors (Public)

		public TermbasesView()
		{
			InitializeComponent();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// This method is used to dispose of the specified view
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
