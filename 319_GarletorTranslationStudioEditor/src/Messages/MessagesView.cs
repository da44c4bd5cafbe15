/*
 * WPF user control that builds its XAML-defined content when constructed; its Dispose releases
 * nothing.
 */
using System;
using Garletor.Desktop.Platform;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.Messages
{
	public partial class MessagesView : UserControl, IInternalUIControl, IDisposable
	{
		public MessagesView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
