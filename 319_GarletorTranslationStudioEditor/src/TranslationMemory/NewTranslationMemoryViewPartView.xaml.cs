/*
 * WPF user control for the translation memory view part; construction loads its XAML, and Dispose
 * releases nothing.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

public partial class NewTranslationMemoryViewPartView : UserControl, IInternalUIControl, IDisposable
{
	public NewTranslationMemoryViewPartView()
	{
		InitializeComponent();
	}

	public void Dispose()
	{
	}
}
