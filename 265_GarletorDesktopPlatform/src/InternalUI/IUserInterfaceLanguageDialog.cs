/*
 * Language picker: supply the available languages, show it modally over an owner window, then read
 * the selected UI culture or set it beforehand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.Desktop.Platform.InternalUI
{
	public interface IUserInterfaceLanguageDialog : IDisposable
	{
		void SetAvailableUILanguages(IEnumerable<Language> languages);
		DialogResult ShowDialog(IWin32Window owner);
		CultureInfo SelectedUICultureInfo { get; set; }
	}
}
