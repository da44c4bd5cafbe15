using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// Used to replace SaveFileDialog, as SaveFileDialog only lets the user pick from a small fixed set of encodings.
	/// It is possible to get available encodings by using Encoding.GetEncodings. This returns around 120 encodings, though.
	/// So we roll our own file dialogs with a combo box with all encodings through Win32 calls.
	/// It should be a drop-in replacement for SaveFileDialog.
	/// </summary>
	public class FileDialogWithEncoding
	{
		// A few constants
		private const int OFN_ENABLEHOOK = 0x00000020;
		private const int OFN_EXPLORER = 0x00080000;
		private const int OFN_FILEMUSTEXIST = 0x00001000;
		private const int OFN_HIDEREADONLY = 0x00000004;
		private const int OFN_CREATEPROMPT = 0x00002000;
		private const int OFN_NOTESTFILECREATE = 0x00010000;
		private const int OFN_OVERWRITEPROMPT = 0x00000002;
		private const int OFN_PATHMUSTEXIST = 0x00000800;
		// Allow users to select multiple files (used by open)
		private const int OFN_ALLOWMULTISELECT = 0x00000200;
		// Show resizing grip on file dialog
		private const int OFN_ENABLESIZING = 0x00800000;

		private const int SWP_NOSIZE = 0x0001;
		private const int SWP_NOMOVE = 0x0002;
		private const int SWP_NOZORDER = 0x0004;

		private const int WM_INITDIALOG = 0x0110;
		private const int WM_DESTROY = 0x0002;
		private const int WM_SETFONT = 0x30;
		private const int WM_GETFONT = 0x31;
		private const int CBS_DROPDOWNLIST = 0x0003;
		private const int CBS_HASSTRINGS = 0x0200;
		private const int CB_ADDSTRING = 0x0143;
		private const int CB_SETCURSEL = 0x014E;
		private const int CB_GETCURSEL = 0x0147;
		private const uint WS_VISIBLE = 0x10000000;
		private const uint WS_CHILD = 0x40000000;
		private const uint WS_TABSTOP = 0x00010000;
		private const uint WS_VSCROLL = 0x00200000;
		private const int CDN_FILEOK = -606;
		private const int WM_NOTIFY = 0x004E;

		public enum DialogMode
		{
			Open,
			Save
		}
		
		/// <summary>
		/// Signature of the native hook callback. Returning 0 lets the dialog carry on with its
		/// default handling of the message.
		/// </summary>
		private delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam, int lParam);

		[DllImport("Comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool GetSaveFileName(ref OPENFILENAME lpofn);

		[DllImport("Comdlg32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool GetOpenFileName(ref OPENFILENAME lpofn);

		[DllImport("Comdlg32.dll")]
		private static extern int CommDlgExtendedError();

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy,
          uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		private static extern int GetParent(int hWnd);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern bool SetWindowText(int hWnd, string lpString);

		[DllImport("user32.dll")]
		private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(int hWnd, int Msg, int wParam, string lParam);

		[DllImport("user32.dll")]
		private static extern bool DestroyWindow(int hwnd);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern int GetDlgItem(int hDlg, int nIDDlgItem);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern int CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName,
			uint dwStyle, int x, int y, int nWidth, int nHeight, int hWndParent, int hMenu, int hInstance,
			int lpParam);

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);

		private string _title = "";
		private string _filter = "";
		private string _defaultExt = "";
		private bool _checkFileExists = true;
		private bool _showEncodingComboBox = true;

		/// <summary>
		/// Constructor. Loads available encodings.
		/// </summary>
		/// <param name="mode">Save or Open mode.</param>
		public FileDialogWithEncoding(DialogMode mode)
		{
			// Sorting by display name fixes the order of the combo entries. Raw combo index 0 is
			// the automatic entry and raw index i + 1 is _availableEncodings[i], so this sort and
			// the fill loop in HookProc must stay in step.
			_mode = mode;
			_availableEncodings = System.Text.Encoding.GetEncodings();
			Array.Sort(_availableEncodings, (e1, e2) => e1.DisplayName.CompareTo(e2.DisplayName));
			// Raw index 0 is the automatic entry, which EncodingIndex reports as -1.
			_encodingIndex = 0;
		}

		/// <summary>
		/// Called when a window message is sent to the hook window.
		/// Destroys child windows on WM_DESTROY and initializes child windows on WM_INITDIALOG.
		/// Updates encoding combo box index when file is chosen (CDN_FILEOK).
		/// Note that window is move on WM_INITDIALOG, for some reason doing it afterwards doesn't work.
		/// </summary>
		/// <param name="hdlg">The handle of the hook window.</param>
		/// <param name="msg">The window message.</param>
		/// <param name="wParam">Generic message paramater.</param>
		/// <param name="lParam">Generic message parameter.</param>
		/// <returns></returns>
		private int HookProc(int hdlg, int msg, int wParam, int lParam)
		{
			switch (msg)
			{
				// The label and combo were created as children of the dialog in WM_INITDIALOG. A
				// zero handle means that step never ran.
				case WM_DESTROY:
					if (_comboHandle != 0) { DestroyWindow(_comboHandle); }
					if (_labelHandle != 0) { DestroyWindow(_labelHandle); }
					break;
				case WM_NOTIFY:
					NMHDR nhdr = (NMHDR)Marshal.PtrToStructure(new IntPtr(lParam), typeof(NMHDR));
					// The selection is read when OK is pressed, while the combo still exists;
					// WM_DESTROY removes it later. The value is a raw combo index, so 0 means
					// automatic.
					if (nhdr.Code == CDN_FILEOK)
					{
						_encodingIndex = SendMessage(_comboHandle, CB_GETCURSEL, 0, 0);
					}
					break;
				case WM_INITDIALOG:
					// Center dialog; copied from Windows code, looks like hook may not work properly with Windows Explorer interface
					Rectangle rc = _activeScreen.Bounds;

					RECT wrc = new RECT();
					int hwnd = GetParent(hdlg);
					GetWindowRect(hwnd, ref wrc);
					// Centres the dialog on the chosen screen. With a screen spanning 0..1920 and
					// a dialog 800 wide, x = (1920 + 0 - 800) / 2 = 560.
					int xPos = (rc.Right + rc.Left - (wrc.Right - wrc.Left)) / 2;
					int yPos = (rc.Bottom + rc.Top - (wrc.Bottom - wrc.Top)) / 2;
					SetWindowPos(hwnd, 0, xPos, yPos, wrc.Right - wrc.Left, wrc.Bottom - wrc.Top + OFN_ENABLEHOOK,
							 SWP_NOZORDER);

					int lastLabelHandle = GetDlgItem(hwnd, 1089); // filename label - just hijacking it's position and attributes
					RECT wrc_label = new RECT();
					GetWindowRect(lastLabelHandle, ref wrc_label);
					// Anchor for the encoding label: the bottom-left corner of the file name
					// label, turned into dialog client coordinates.
					POINT loc = new POINT {X = wrc_label.Left, Y = wrc_label.Bottom};
					ScreenToClient(hwnd, ref loc);
					int labelHandle = 0;
					// The label exists only when the combo is visible. Otherwise labelHandle stays
					// 0 and WM_DESTROY skips it.
					if (_showEncodingComboBox)
					{
						labelHandle = CreateWindowEx(0, "STATIC", "mylabel",
																	 WS_CHILD | WS_VISIBLE | WS_TABSTOP, loc.X, loc.Y + 14, 200, 100,
						                                             hwnd, 0, 0, 0);
						SetWindowText(labelHandle, StringResources.SaveFileDialogWithEncoding_EncodingLabel);
					}

					// Both new controls take the dialog's own font, so they match the built-in
					// controls.
					int font = SendMessage(lastLabelHandle, WM_GETFONT, 0, 0); // hijack the filename label font
					if (labelHandle != 0) { SendMessage(labelHandle, WM_SETFONT, font, 0); }
					
					int lastComboHandle = GetDlgItem(hwnd, 1136); // hijack the combo to "Save as type"
					// use the bottom-left of the combobox, which should be the item list right-hand side
					// to place the _combo below
					RECT wrc_combo = new RECT();
					GetWindowRect(lastComboHandle, ref wrc_combo);
					// The combo goes 8 px below the bottom of the type combo and spans its full
					// width, from its left edge to br.X.
					loc.X = wrc_combo.Left;
					loc.Y = wrc_combo.Bottom;
					ScreenToClient(hwnd, ref loc);
					POINT br = new POINT {X = wrc_combo.Right, Y = wrc_combo.Top};
					ScreenToClient(hwnd, ref br);
					int comboHandle = 0;
					if (_showEncodingComboBox)
					{
						comboHandle = CreateWindowEx(0, "ComboBox", "mycombobox",
																	 WS_CHILD | WS_VISIBLE | CBS_DROPDOWNLIST | WS_TABSTOP |
																	 WS_VSCROLL | CBS_HASSTRINGS, loc.X,
						                             loc.Y + 8, br.X - loc.X, 100, hwnd, 0, 0, 0);
					}
					else
					{
						comboHandle = CreateWindowEx(0, "ComboBox", "mycombobox",
																	 WS_CHILD | CBS_DROPDOWNLIST | WS_TABSTOP |
																	 WS_VSCROLL | CBS_HASSTRINGS, loc.X,
						                             loc.Y + 8, br.X - loc.X, 100, hwnd, 0, 0, 0);
					}

					SendMessage(comboHandle, WM_SETFONT, font, 0);
					// The automatic entry must be added first, at raw index 0, before the
					// encodings in array order.
					SendMessage(comboHandle, CB_ADDSTRING, 0, StringResources.SaveFileDialogWithEncoding_AutoEncoding);
					foreach (EncodingInfo encoding in _availableEncodings)
					{
						SendMessage(comboHandle, CB_ADDSTRING, 0, encoding.DisplayName);
					}

					// Restores the previous or preset choice. An out-of-range index leaves the
					// combo with no selection.
					SendMessage(comboHandle, CB_SETCURSEL, _encodingIndex, 0);
					_labelHandle = labelHandle;
					_comboHandle = comboHandle;
					break;
			}
			return 0;
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public string DefaultExt
		{
			get
			{
				return _defaultExt;
			}
			set
			{
				_defaultExt = value;
			}
		}

		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				_filter = value;
			}
		}

		/// <summary>
		/// The selected filter index.
		/// </summary>
		public int FilterIndex
		{
			get
			{
				return _filterIndex;
			}
			set
			{
				_filterIndex = value;
			}
		}

		/// <summary>
		/// The selected filename. Use FileNames property if MutliSelect is true.
		/// </summary>
		public string FileName
		{
			get
			{
				// Gives null unless exactly one name is held, so a multi-file result must be read
				// through FileNames.
				return FileNames != null && FileNames.Length == 1 ? FileNames[0] : null;
			}
			set
			{
				// Null or empty clears the list rather than storing one empty name.
				FileNames = !String.IsNullOrEmpty(value) ? new string[] { value } : new string[0];
			}
		}

		/// <summary>
		/// The array of selectd files names - only valid if MultiSelect is true.
		/// </summary>
		public string[] FileNames
		{
			get
			{
				return _fileNames;
			}
			set
			{
				_fileNames = value;
			}
		}

		/// <summary>
		/// If true, check that file exists.
		/// </summary>
		public bool CheckFileExists
		{
			get
			{
				return _checkFileExists;
			}
			set
			{
				_checkFileExists = value;
			}
		}

		/// <summary>
		/// True if user is allowed to select multiple files, false otherwise.
		/// </summary>
		public bool MultiSelect
		{
			get
			{
				return _multiSelect;
			}
			set
			{
				// Only Open dialogs get OFN_ALLOWMULTISELECT, so a Save dialog rejects it here.
				if (_mode == DialogMode.Save && value)
				{
					throw new ArgumentException("MultiSelect is not supported in a Save dialog.", "MultiSelect");
				}
				_multiSelect = value;
			}
		}

		/// <summary>
		/// The initial directory.
		/// </summary>
		public string InitialDirectory
		{
			get
			{
				return _initialDirectory;
			}
			set
			{
				_initialDirectory = value;
			}
		}

		/// <summary>
		/// True if file encoding combo box should be shown, false otherwise.
		/// </summary>
		public bool ShowEncodingComboBox
		{
			get
			{
				return _showEncodingComboBox;
			}
			set
			{
				_showEncodingComboBox = value;
			}
		}

		/// <summary>
		/// Array of available encodings (can get, but not set, set is here for unit testing reasons only).
		/// </summary>
		public EncodingInfo[] AvailableEncodings
		{
			get
			{
				return _availableEncodings;
			}
			set
			{
				_availableEncodings = value;
			}
		}

		/// <summary>
		/// The selected file encoding code page as an index into AvailableEncodings.
		/// This is normally in the range -1..(number of encodings - 1), where -1 means automatic.
		/// Note that an invalid range is allowed on set.
		/// </summary>
		public int EncodingIndex
		{
			get
			{
				// Raw index 0 (automatic) maps to -1, and raw 1 maps to AvailableEncodings[0].
				return _encodingIndex - 1; // shift from raw index to human index where -1 is automatic, 0..N-1 are the encodings
			}
			set
			{
				_encodingIndex = value + 1; // shift from human index where -1 is automatic, 0..N-1 are the encodings
			}
		}

		/// <summary>
		/// Gets or set the file open/save encoding by referring to an available encoding in AvailableEncodings,
		/// or null if automatec.
		/// </summary>
		public EncodingInfo Encoding
		{
			get
			{
				// Indexes the array directly, so an EncodingIndex at or past the array length
				// throws here.
				return EncodingIndex == -1 ? null : _availableEncodings[EncodingIndex];
			}
			set
			{
				// A value not in the array leaves the current selection as it was. Array.IndexOf
				// compares by reference unless EncodingInfo overrides Equals.
				int i = Array.IndexOf(_availableEncodings, value);
				if (i != -1)
				{
					EncodingIndex = i;
				}
			}
		}

		private class CodePagePredicate
		{
			private int _codePage;

			public CodePagePredicate(int codePage)
			{
				_codePage = codePage;
			}

			public bool Match(EncodingInfo encodingInfo)
			{
				return encodingInfo.CodePage == _codePage;
			}
		}

		/// <summary>
		/// The selected file encoding code page or -1 if automatic, by referring into AvailableEncodings by code page,
		/// or null if automatec.
		/// </summary>
		public int CodePage
		{
			get
			{
				return Encoding != null ? Encoding.CodePage : -1;
			}
			set
			{
				// The first encoding with the code page wins. An unknown code page, including -1,
				// leaves the selection unchanged.
				int i = Array.FindIndex(_availableEncodings, new CodePagePredicate(value).Match);
				if (i != -1)
				{
					EncodingIndex = i;
				}
			}
		}

		/// <summary>
		/// Launches the Save/Open file dialog.
		/// </summary>
		/// <param name="owner">The parent window.</param>
		/// <returns>DialogResult.OK or DialogResult.Cancel, depending on whether user hit OK or Cancel.</returns>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			// Initialization Win32 structure
			OPENFILENAME ofn = new OPENFILENAME();
			try
			{
				ofn.lStructSize = Marshal.SizeOf(ofn);
				// The native filter is a list of NUL-separated pairs ending in a double NUL.
				// "Text|*.txt" becomes "Text\0*.txt\0", and marshalling adds the final terminator.
				ofn.lpstrFilter = _filter.Replace('|', '\0') + "\0";
				// Win32 counts filter indexes from 1.
				ofn.nFilterIndex = FilterIndex;
				_charBuffer = new UnicodeCharBuffer(OFN_CREATEPROMPT, _multiSelect);
				if (_fileNames != null && _fileNames.Length == 1)
				{
					// Only a single preset name is put into the buffer as the initial file name.
					_charBuffer.PutString(_fileNames[0]);
				}
				ofn.lpstrFile = _charBuffer.AllocCoTaskMem();
				ofn.nMaxFile = OFN_CREATEPROMPT;
				// A string of 1024 spaces serves as the output buffer for the title, and its
				// length is passed as the capacity.
				ofn.lpstrFileTitle = new String(' ', 1024);
				ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
				ofn.lpstrTitle = Title;
				ofn.lpstrDefExt = _defaultExt;
				ofn.hwndOwner = owner.Handle;
				if (_initialDirectory != null)
				{
					ofn.lpstrInitialDir = _initialDirectory;
				}
				// Screen used for centring in WM_INITDIALOG: the active form's screen first, then
				// the owner's, then the primary screen.
				_activeScreen = Form.ActiveForm != null ? Screen.FromControl(Form.ActiveForm) :
					owner.Handle.ToInt32() != 0 ? Screen.FromHandle(owner.Handle) : Screen.PrimaryScreen;
				ofn.Flags = OFN_ENABLEHOOK | OFN_ENABLESIZING | OFN_NOTESTFILECREATE | OFN_EXPLORER | OFN_HIDEREADONLY |
				            OFN_PATHMUSTEXIST | OFN_OVERWRITEPROMPT;
				if (_mode == DialogMode.Open && CheckFileExists)
				{
					// Requiring an existing file makes sense only when opening; for saving,
					// OFN_OVERWRITEPROMPT covers existing files instead.
					ofn.Flags |= OFN_FILEMUSTEXIST;
				}
				if (MultiSelect)
				{
					ofn.Flags |= OFN_ALLOWMULTISELECT;
				}
				ofn.lpfnHook = HookProc;
				if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				{
					ofn.lStructSize -= 12; // older OSes don't have FlagsEx
				}
				// Execute open/save dialog
				if (_mode == DialogMode.Open)
				{
					if (!GetOpenFileName(ref ofn))
					{
						// After a false return, CommDlgExtendedError tells cancel (0) apart from a
						// failure code, which ends up in the exception text.
						int error = CommDlgExtendedError(); // zero means cancel, nonzero means error
						if (error != 0)
						{
							throw new ApplicationException(StringResources.Exception_FileOpenDialogError + error);
						}
						else
						{
							return DialogResult.Cancel;
						}
					}
				}
				else
				{
					if (!GetSaveFileName(ref ofn))
					{
						int error = CommDlgExtendedError(); // zero means cancel, nonzero means error
						if (error != 0)
						{
							throw new ApplicationException(StringResources.Exception_FileSaveDialogError + error);
						}
						else
						{
							return DialogResult.Cancel;
						}
					}
				}
				// The native buffer must be copied back before the finally block frees it.
				_charBuffer.PutCoTaskMem(ofn.lpstrFile);
				_fileNames = _charBuffer.GetFiles();
				// The index the user picked is kept, so the next ShowDialog starts from it.
				FilterIndex = ofn.nFilterIndex;
				return DialogResult.OK;
			}
			finally
			{
				_charBuffer = null; // sets to collectable
				// Frees the unmanaged file buffer on every path: success, cancel and exception.
				if (ofn.lpstrFile != IntPtr.Zero)
				{
					Marshal.FreeCoTaskMem(ofn.lpstrFile);
				}
			}
		}

		/// <summary>
		/// Field order and sizes must match the native OPENFILENAME layout. lStructSize is taken
		/// from this struct, and FlagsEx is the trailing 12 bytes cut off on non-NT platforms.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		private struct OPENFILENAME
		{
			public int lStructSize;
			public IntPtr hwndOwner;
			public int hInstance;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrFilter;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrCustomFilter;
			public int nMaxCustFilter;
			public int nFilterIndex;
			public IntPtr lpstrFile;
			public int nMaxFile;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrFileTitle;
			public int nMaxFileTitle;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrInitialDir;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrTitle;
			public int Flags;
			public short nFileOffset;
			public short nFileExtension;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpstrDefExt;
			public int lCustData;
			public OFNHookProcDelegate lpfnHook;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpTemplateName;
			public int pvReserved;
			public int dwReserved;
			public int FlagsEx;
		}

		private int _labelHandle;
		private int _comboHandle;

		private int _filterIndex;

		private EncodingInfo[] _availableEncodings;
		private int _encodingIndex;

		// This is needed to determine the active screen for dialog positioning
		private Screen _activeScreen;

		private DialogMode _mode;

		private bool _multiSelect;

		private UnicodeCharBuffer _charBuffer;

		private string[] _fileNames;

		private string _initialDirectory;

		private struct POINT
		{
			public int X;
			public int Y;
		}

		private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		private struct NMHDR
		{
			public int HwndFrom;
			public int IdFrom;
			public int Code;
		}
	}
}
