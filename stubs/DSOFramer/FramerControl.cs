// Stand-in for DSOFramer.FramerControl (the DSO Framer ActiveX control, which hosts an Office document inside a
// window). No document host exists here: the control shows an empty area, and opening a document reports that no
// document server is available, as the control does on a machine without Office.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSOFramer
{
	public class FramerControl : Control
	{
		/// <summary>
		/// HRESULT the control returns when the document's server is not registered (REGDB_E_CLASSNOTREG).
		/// </summary>
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public bool Titlebar { get; set; } = true;

		public bool Toolbars { get; set; } = true;

		public bool Menubar { get; set; } = true;

		/// <summary>
		/// The automation object of the open document; null, since none can be opened here.
		/// </summary>
		public object ActiveDocument => null;

		public string DocumentFullName => null;

		public bool IsDirty => false;

		public bool IsReadOnly => false;

		/// <summary>
		/// Opening needs the document's Office server, which this machine lacks.
		/// </summary>
		public void Open(object document, object readOnly, object progId, object webUsername, object webPassword)
		{
			throw new COMException("No document server is available to open this document.", ClassNotRegistered);
		}

		public void Open(object document)
		{
			Open(document, false, null, null, null);
		}

		public void Close()
		{
		}

		public void Activate()
		{
			Focus();
		}
	}
}
