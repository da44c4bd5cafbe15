/*
 * Static helpers for Windows Forms code: shell icons for file types cached per extension,
 * icon-to-ARGB-bitmap conversion fitted to a target size, OS version checks, file size text,
 * day-level date comparison, focus-safe control removal and a folder browser dialog. Native work
 * goes through the Shell32, user32 and gdi32 imports declared at the top and through the
 * WindowsAPI wrapper. The folder browser pairs a ShellFolderBrowser with a private callbacks
 * object. That object copies each selection into the dialog's edit box and replaces the edit box's
 * window procedure until it is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Drawing;


namespace  Garletor.Desktop.Common
{
	public class Util
	{
		#region DLL imports
		/// <summary>
		/// Fills the SHFILEINFO buffer according to the SHGFI bits; GetIcon reads only hIcon from
		/// it.
		/// </summary>
		[DllImport("Shell32.dll")]
		private static extern int SHGetFileInfo(
			string pszPath,
			uint dwFileAttributes,
			out SHFILEINFO psfi,
			uint cbfileInfo,
			SHGFI uFlags
			);

		/// <summary>
		/// Bit flags OR-ed together by GetIcon; LargeIcon is zero, so leaving out SmallIcon gives
		/// the large icon.
		/// </summary>
		private enum SHGFI: int
		{
			SmallIcon = 0x00000001,
			OpenIcon = 0x00000002,
			LargeIcon = 0x00000000,
			Icon = 0x00000100,
			DisplayName = 0x00000200,
			Typename = 0x00000400,
			SysIconIndex = 0x00004000,
			LinkOverlay = 0x00008000,
			UseFileAttributes = 0x00000010
		}

		[DllImport("user32.dll")]
		public static extern void GetIconInfo(IntPtr hIcon, ref ICONINFO iconInfo);

		[DllImport("gdi32")]
		public static extern int GetObject(IntPtr hgdiobj, int cbBuffer, ref BITMAP lpvObject);

		[DllImport("gdi32")]
		public static extern int GetBitmapBits(IntPtr hbmp, int cbBuffer, int [] lpvBits);

		[DllImport("gdi32")]
		public static extern int GetBitmapBits(IntPtr hbmp, int cbBuffer, byte [] lpvBits);

		[DllImport("gdi32")]
		private static extern bool DeleteObject(IntPtr hObject);
		
		#endregion
		
		#region Structures
		/// <summary>
		/// Native layout: the two strings are fixed inline buffers of 260 and 80 characters, so
		/// Marshal.SizeOf counts them in the struct size. The bool constructor exists only to zero
		/// every field, since a struct cannot declare its own parameterless constructor.
		/// </summary>
		private struct SHFILEINFO
		{
			public SHFILEINFO(bool b)
			{
				hIcon = IntPtr.Zero;
				iIcon = 0;
				dwAttributes = 0; 
				szDisplayName = ""; 
				szTypeName = "";
			}
			
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] 
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] 
			public string szTypeName;
			
		};

		/// <summary>
		/// Mirrors the GDI BITMAP header filled by GetObject; IconToBitmap reads only bmBitsPixel.
		/// </summary>
		public struct BITMAP
		{
			public int bmType;
			public int bmWidth;
			public int bmHeight;
			public int bmWidthBytes;
			public System.Int16 bmPlanes;
			public System.Int16 bmBitsPixel;
			public IntPtr bmBits;
		}

		/// <summary>
		/// GetIconInfo creates the hbmMask and hbmColor bitmaps, and the caller must free them with
		/// DeleteObject, as IconToBitmap does on both of its paths.
		/// </summary>
		public struct ICONINFO
		{
			public bool fIcon;
			public Int32 xHotspot;
			public Int32 yHotspot;
			public IntPtr hbmMask;
			public IntPtr hbmColor;
		}
		#endregion
				
		#region Constants
		public const BrowseFlags SHOWFOLDERBROWSERDIALOG_DEFAULTFLAGS = 
			BrowseFlags.NewDialogStyle | BrowseFlags.EditBox;
		#endregion
		
		#region Private member variables
		/// <summary>
		/// Keyed by FileInfo.Extension, which includes the dot (".txt"); entries are never removed.
		/// </summary>
		static Hashtable _fileIconCache = new Hashtable();
		#endregion

		#region Private constructor
		private Util()
		{
		}
		#endregion

		/// <summary>
		/// NT-family systems get a filled circle; any other platform gets '*'.
		/// </summary>
		public static char GetPasswordChar()
		{
			System.OperatingSystem os = System.Environment.OSVersion;
			char pwdChar;
			if (os.Platform == PlatformID.Win32NT)
			{
				pwdChar = '●';
			}
			else
			{
				// Win 98 family (ME, 98 or CE), so we must use a different
				// character that displays like a star
				pwdChar = '*';
			}
			return pwdChar;
		}

		/// <summary>
		/// Case-insensitive, so "ctrls" gives Shortcut.CtrlS; a name that is not in the enum throws
		/// ArgumentException.
		/// </summary>
		public static Shortcut ParseShortcut(string shortcut)
		{
			return (Shortcut) Enum.Parse(typeof(Shortcut), shortcut, true);
		}

		public static Icon GetIcon (string strPath, bool bSmall, bool bOpen)
		{
			FileInfo info = new FileInfo(strPath);
			string ext = info.Extension;

			// A cache hit returns the stored Icon at once, so every file sharing an extension gets
			// the same Icon object.
			Icon icon = (Icon) _fileIconCache[ext];
			if (icon != null)
			{
				return icon;
			}

			// We'll use a dummy name to throw off the SHGetFileInfo function.
			SHFILEINFO shfi = new SHFILEINFO(true);
			// Byte size of the marshalled SHFILEINFO, passed as the buffer-size argument.
			int flags = Marshal.SizeOf(shfi);
			
			SHGFI shgfi;
			// UseFileAttributes tells the shell not to touch the file, so a made-up name with the
			// right extension is enough to get the icon for its type.
			if(bSmall)
			{
				shgfi = SHGFI.Icon | SHGFI.UseFileAttributes
					| SHGFI.SmallIcon;
			}
			else
			{
				shgfi = SHGFI.Icon | SHGFI.UseFileAttributes;
			}
			if(bOpen)
			{
				shgfi |= SHGFI.OpenIcon;
			}

			SHGetFileInfo("test." + ext, 0x00000100, out shfi, (uint) flags, shgfi); 

			icon = Icon.FromHandle(shfi.hIcon);

			_fileIconCache[ext] = icon;

			return icon;
		}

		/// <summary>
		/// Rounds up to whole kilobytes except at zero: 0 gives "0 KB", 1 gives "1 KB", 1024 gives
		/// "2 KB", and 1,500,000 gives 1464 + 1 = "1,465 KB", grouped by the current culture.
		/// </summary>
		public static string FormatFileSize(long size)
		{
			return string.Format("{0:N0} KB", size == 0 ? 0 : (size / 1024) + 1);
		}

		/// <summary>
		/// Before removing, focus is parked on a hidden temporary button on the item's form, so the
		/// control being removed is not the form's active control while it goes. When coll or item
		/// is null, or item is not on a form, nothing is removed.
		/// </summary>
		public static void RemoveWithCare(Control.ControlCollection coll, Control item)
		{
			if (coll != null)
			{
				if (item != null)
				{
					Form frm = item.FindForm();
					if (frm != null)
					{
						Button button = new Button();
						button.Visible = false;
						frm.Controls.Add(button);
						frm.ActiveControl = button;
						coll.Remove(item);
						button.Dispose();
						frm.Controls.Remove(button);			
					}
				}
			}
		}

		public static void SendClick(Control receiver, Point location)
		{
			// lParam carries y in the high word and x in the low word: the point (10, 20) becomes
			// 20 * 65536 + 10 = 1310730. Button down and button up are sent synchronously, with
			// wParam 0.
			WindowsAPI.SendMessage(receiver.Handle, Msg.WM_LBUTTONDOWN, 0, location.Y * 65536 + location.X);
			WindowsAPI.SendMessage(receiver.Handle, Msg.WM_LBUTTONUP, 0, location.Y * 65536 + location.X);			
		}

		public static bool IsWindowsXP()
		{
			OperatingSystem currentOs = Environment.OSVersion;
			// True for NT version 5.1 or later: 5.0 gives false, 5.1 and 6.0 give true.
			return (currentOs.Platform == PlatformID.Win32NT)
				&& ((currentOs.Version.Major > 5) || ((currentOs.Version.Major == 5) && (currentOs.Version.Minor >= 1)));
		}

		public static unsafe Bitmap IconToBitmap(System.Drawing.Icon icon)
		{
			// Necessary to call another function since we wants to use unsafe functions
			// in another context.
			return IconToBitmap (icon, icon.Width, icon.Height);
		}

		public static unsafe Bitmap IconToBitmap(System.Drawing.Icon icon, int width, int height)
		{
			// Create a 32-bit bitmap.
			Bitmap bmp = new Bitmap (icon.Width, icon.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			ICONINFO iconInfo = new ICONINFO();
			GetIconInfo(icon.Handle, ref iconInfo);

			BITMAP bitmap = new BITMAP();
			GetObject(iconInfo.hbmColor, sizeof(BITMAP), ref bitmap);

			// Colour bitmaps below 32 bits per pixel carry no alpha, so both GDI bitmaps are freed
			// and the plain ToBitmap conversion is returned without resizing.
			if (bitmap.bmBitsPixel < 32)
			{
				// The icon does not have alpha => not the result we want.
				DeleteObject(iconInfo.hbmColor);
				DeleteObject(iconInfo.hbmMask);
				return icon.ToBitmap();
			}

			// One int per pixel, read as Width * Height * 4 bytes; the 1-bit mask takes Width *
			// Height / 8 bytes.
			int [] bits = new int [bmp.Width * bmp.Height];
			GetBitmapBits (iconInfo.hbmColor, bmp.Height * bmp.Width * 4, bits);

			byte [] mask = new byte [bmp.Width * bmp.Height / 8];
			GetBitmapBits (iconInfo.hbmMask, bmp.Height * bmp.Width / 8, mask);
			DeleteObject(iconInfo.hbmColor);
			DeleteObject(iconInfo.hbmMask);

			System.Drawing.Imaging.BitmapData bmd = bmp.LockBits(
				new Rectangle (0, 0, bmp.Width, bmp.Height),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			
			// In 32bpp ARGB each row is exactly Width * 4 bytes, so p can move straight across row
			// ends while k walks the bits array in the same order.
			int * p = (int *) bmd.Scan0.ToPointer();
			
			// Check that there is actually some data in the alpha channel.
			bool isTotallyTransparent = false;

			for (int i = 0; i < bmp.Height; i++)
			{ 
				for (int j=0; j < bmp.Width; j++)
				{
					int k = i * bmp.Width + j;
					
					if (! isTotallyTransparent)
					{
						Color c = Color.FromArgb(bits [k]);
						// isTotallyTransparent turns true at the first pixel with non-zero alpha
						// and is not rechecked after that; it stays false only if every pixel has
						// alpha 0.
						isTotallyTransparent = (c.A != 0);
					}
					*p++ = Color.FromArgb(bits [k]).ToArgb();
				}
			}
			bmp.UnlockBits(bmd);
			
			if (! isTotallyTransparent)
			{
				// The bitmap is totally transparent although the icon has the
				// alpha layer. We return the icon without transparency.
				bmp = icon.ToBitmap();
			}
			
			if (icon.Width == width && icon.Height == height) return bmp;

			// Smaller icons are centred unscaled: a 16x16 icon in 32x32 is drawn at (8, 8).
			if (icon.Width <= width && icon.Height <= height)
			{
				// The icon is smaller than our constraints
				Bitmap bmpFinal = new Bitmap(width, height,
					System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics finalGraphics = Graphics.FromImage(bmpFinal);

				finalGraphics.DrawImageUnscaled (bmp, (width - icon.Width) / 2,
					(height - icon.Height) / 2);

				finalGraphics.Dispose();
				return bmpFinal;
			}
			else
			{
				// The icon is bigger than our constraints
				Bitmap bmpFinal = new Bitmap(width, height,
					System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics finalGraphics = Graphics.FromImage(bmpFinal);

				// Scales by the smaller ratio to keep the aspect: a 48x48 icon into 32x24 gives
				// factor min(0.667, 0.5) = 0.5, so it is drawn 24x24 at (4, 0). This branch also
				// covers icons that are larger in only one dimension.
				double factor = Math.Min((double) width / icon.Width,
					(double) height / icon.Height);
				
				float iw = (float)(icon.Width * factor);
				float ih = (float)(icon.Height * factor);
				
				finalGraphics.DrawImage(bmp, new RectangleF ((width - iw) / 2,
					(height - ih) / 2, iw, ih)); 

				finalGraphics.Dispose();
				return bmpFinal;
			}
		}

		public static bool IsSmartClient
		{
			get
			{
				string codeBase = System.Reflection.Assembly.GetEntryAssembly().CodeBase;
				try
				{
					Uri uri = new Uri (codeBase);
					// True when the entry assembly was loaded from an http or https address; a
					// code base that does not parse as a URI gives false.
					return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
				} 
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Returns -1 if d1 is earlier than d2, 0 if they are equal "days-wise" and
		/// 1 if d1 is later than d2
		/// </summary>
		public static int CompareDays (System.DateTime d1, System.DateTime d2)
		{
			// Compares year, then month, then day; time of day and DateTimeKind play no part.
			if (d1.Year < d2.Year)
			{
				return -1;
			}
			else if (d1.Year == d2.Year)
			{
				if (d1.Month < d2.Month)
				{
					return -1;
				}
				else if (d1.Month == d2.Month)
				{
					if (d1.Day < d2.Day)
					{
						return -1;
					}
					else if (d1.Day == d2.Day)
					{
						return 0;
					}
					else
					{
						return 1;
					}
				}
				else
				{
					return 1;
				}
			}
			else
			{
				return 1;
			}
		}

		#region New folder browser dialog
		public static string ShowFolderBrowserDialog(IWin32Window owner,
			string description, string selectedFolder)
		{
			// Uses the same flags as SHOWFOLDERBROWSERDIALOG_DEFAULTFLAGS.
			return ShowFolderBrowserDialog (owner, description, selectedFolder,
				BrowseFlags.NewDialogStyle | BrowseFlags.EditBox);
		}

		/// <summary>
		/// Returns null when the dialog is cancelled. Otherwise it returns the last folder reported
		/// by the callbacks, or the browser's FolderPath when none was. The inner using disposes
		/// the callbacks, restoring the edit box procedure, before the browser is disposed.
		/// </summary>
		public static string ShowFolderBrowserDialog(IWin32Window owner,
			string description, string selectedFolder, BrowseFlags flags)
		{ 
			using (ShellFolderBrowser fb = new ShellFolderBrowser())
			{
				fb.BrowseFlags = flags;
				fb.Title = description;
				fb.FolderDisplayName = selectedFolder;
				
				using (ShowFolderBrowserDialogCallbacks fbCallbacks =  new ShowFolderBrowserDialogCallbacks(fb, selectedFolder))
				{
					fb.Initialized += new EventHandler(fbCallbacks.Initialized);
					fb.SelChanged += new FolderSelChangedEventHandler(fbCallbacks.SelChanged);
					
					if (fb.ShowDialog(owner))
					{
						return fbCallbacks.SelectedFolder;
					}
					else
					{
						return null;
					}	
				}
			}
		}

		// Avoid having the event handling creating convoluted code.
		private class ShowFolderBrowserDialogCallbacks : IDisposable
		{
			
			#region Private member variables
			private ShellFolderBrowser _browser;
			/// <summary>
			/// _selectedFolder and _oldWndProc are static, so every instance shares them;
			/// WindowProc is static and needs _oldWndProc to forward messages.
			/// </summary>
			private static string _selectedFolder;
			private IntPtr _textBoxHandle;

			private static IntPtr _oldWndProc;
			/// <summary>
			/// Held in a field so this object keeps the delegate referenced while native code can
			/// call it.
			/// </summary>
			WindowProcDelegate _windowProcDelegate = new WindowProcDelegate(WindowProc);
			#endregion
		
			public ShowFolderBrowserDialogCallbacks(ShellFolderBrowser browser, string selectedFolder)
			{
				_browser = browser;
				_selectedFolder = selectedFolder;
			}
		
			public string SelectedFolder
			{
				get 
				{
					if ((_selectedFolder == null) || _selectedFolder.Equals(""))
					{
						return _browser.FolderPath;
					}
					else
					{
						return _selectedFolder;
					}
				}
			}
		
			public void Initialized(object sender, EventArgs e)
			{
				// The dialog's edit box child, or IntPtr.Zero when there is none.
				_textBoxHandle = WindowsAPI.FindWindowEx(_browser.Handle, IntPtr.Zero,
					"Edit", null);
		
				// The initial folder is selected in the tree and also written into the edit box;
				// the edit box is then subclassed.
				if ((_selectedFolder != null) && (! _selectedFolder.Equals("")))
				{
					_browser.SetSelection (_selectedFolder);
					if (_textBoxHandle != IntPtr.Zero)
					{
						WindowsAPI.SendMessage(_textBoxHandle, Msg.WM_SETTEXT,
							0, _selectedFolder);
					}
				}	
				
				HookWndProc ();
			}
			
			public void Dispose()
			{
				UnHookWndProc ();
			}
			
			public void SelChanged(object sender, FolderSelChangedEventArgs e)
			{
				// Each selection change overwrites the shared folder value and mirrors it into the
				// edit box.
				_selectedFolder = e.CurSelFolderPath;
				if (_textBoxHandle != IntPtr.Zero)
				{
					WindowsAPI.SendMessage(_textBoxHandle, Msg.WM_SETTEXT,
						0, e.CurSelFolderPath);
				}
			}
		
			private void HookWndProc()
			{
				_oldWndProc = WindowsAPI.SetWindowLong(_textBoxHandle, (int) WndProcIndex.WindowProc, _windowProcDelegate);
			}
		
			private void UnHookWndProc()
			{
				// Restores the saved procedure only when one was saved.
				if (IntPtr.Zero != _oldWndProc)
				{
					WindowsAPI.SetWindowLong(_textBoxHandle, (int) WndProcIndex.WindowProc, _oldWndProc);
				}
			}		
		
			private static int WindowProc (IntPtr hwnd, uint msg, uint wParam,
				int lParam)
			{
				// Every message first goes to the original procedure, and its result is returned
				// unchanged. On WM_KEYUP the edit text is read and checked with Directory.Exists,
				// and the result only goes to debug output.
				int result = WindowsAPI.CallWindowProc(_oldWndProc, hwnd, msg, wParam,
					lParam);	
				
				if (msg == (uint) Msg.WM_KEYUP)
				{
					System.Text.StringBuilder buf = new System.Text.StringBuilder();
					WindowsAPI.SendMessage(hwnd, Msg.WM_GETTEXT, 0, buf);
		
					bool exists = Directory.Exists(buf.ToString());
					System.Diagnostics.Debug.WriteLine("Directory.Exists: " + exists);
				}
				return (result);
			}		
		}
		#endregion
	}
}
