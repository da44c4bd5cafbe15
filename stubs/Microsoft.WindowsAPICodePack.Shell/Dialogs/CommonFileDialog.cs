// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog (Windows API Code Pack): the shell's file dialog,
// handed on here to the Windows Forms dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public abstract class CommonFileDialog : IDisposable
	{
		private readonly List<string> _fileNames = new List<string>();

		protected CommonFileDialog()
		{
		}

		protected CommonFileDialog(string title)
		{
			Title = title;
		}

		public string Title { get; set; }

		public string InitialDirectory { get; set; }

		public string DefaultDirectory { get; set; }

		public string DefaultFileName { get; set; }

		/// <summary>
		/// Names the dialog's remembered state (last folder and the like); kept as set.
		/// </summary>
		public Guid CookieIdentifier { get; set; }

		public bool RestoreDirectory { get; set; }

		public bool EnsurePathExists { get; set; }

		public bool EnsureFileExists { get; set; }

		public CommonFileDialogFilterCollection Filters { get; } = new CommonFileDialogFilterCollection();

		public CommonFileDialogControlCollection<CommonFileDialogControl> Controls { get; } =
			new CommonFileDialogControlCollection<CommonFileDialogControl>();

		/// <summary>
		/// The first chosen item; throws when nothing was chosen, like the real dialog.
		/// </summary>
		public string FileName
		{
			get
			{
				if (_fileNames.Count == 0)
				{
					throw new InvalidOperationException("No file was chosen.");
				}
				return _fileNames[0];
			}
		}

		protected IList<string> FileNameCollection => _fileNames;

		public CommonFileDialogResult ShowDialog()
		{
			return ShowDialog(IntPtr.Zero);
		}

		public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
		{
			_fileNames.Clear();
			var owner = ownerWindowHandle == IntPtr.Zero ? null : new OwnerWindow(ownerWindowHandle);
			return RunDialog(owner) ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
		}

		public CommonFileDialogResult ShowDialog(System.Windows.Window window)
		{
			var handle = window == null ? IntPtr.Zero : new System.Windows.Interop.WindowInteropHelper(window).Handle;
			return ShowDialog(handle);
		}

		/// <summary>
		/// Shows the dialog; true when the user chose, with the chosen paths added to <see cref="FileNameCollection"/>.
		/// </summary>
		internal abstract bool RunDialog(IWin32Window owner);

		internal string StartDirectory => string.IsNullOrEmpty(InitialDirectory) ? DefaultDirectory : InitialDirectory;

		internal string FormsFilter => Filters.Count == 0 ? null : string.Join("|", Filters.Select(f => f.ToFormsFilter()));

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		private sealed class OwnerWindow : IWin32Window
		{
			public OwnerWindow(IntPtr handle)
			{
				Handle = handle;
			}

			public IntPtr Handle { get; }
		}
	}
}
