using System;
using System.Runtime.InteropServices;
using System.Reflection;

#pragma warning disable 1591

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerPointInterop
{
	/// <summary>
	/// Represents the smallest unit of which a window is composed. A window contains one or 
	/// more panes. Panes can be arranged vertically or horizontally.
	/// </summary>
	public class DocumentWindow
	{
		#region Private Members
		Type __DocumentWindow;
		Type __PpViewType;

		private object __documentWindow;

		#endregion

		/// <summary>
		/// Takes ownership of the COM object; the finalizer releases it.
		/// </summary>
		public DocumentWindow(object documentWindow)
		{
			if (documentWindow == null)
			{
				throw new ArgumentNullException();
			}
			// Interop types are resolved at runtime so no fixed PowerPoint interop version is
			// needed.
			__DocumentWindow = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.DocumentWindow"); 
			__PpViewType = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.PpViewType"); 
			
			__documentWindow = documentWindow;
		}
		
		~DocumentWindow()
		{
			Marshal.ReleaseComObject(__documentWindow);
		}

		internal object BaseObject
		{
			get { return __documentWindow;}
		}

		/// <summary>
		/// Returns or sets which view of the specified window should be used to display the 
		/// associated presentation. 
		/// </summary>
		public PpViewType ViewType
		{
			set
			{
				// Enum values are mapped by name between the local PpViewType and the interop
				// enum, so both must use the same member names.
				string value1 = Enum.GetName(typeof(PpViewType),value);
				object value2 = __PpViewType.InvokeMember(value1,
					BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField, null, null, null);
				__DocumentWindow.InvokeMember("ViewType", BindingFlags.SetProperty |BindingFlags.Instance | BindingFlags.Public, null, __documentWindow,new object[]{value2});
			}
			get
			{
				object result = __DocumentWindow.InvokeMember("ViewType", 
					BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public,
					null, __documentWindow, null);

				// Throws if the interop returns a view name that the local enum does not define.
				PpViewType viewValue = (PpViewType)Enum.Parse(typeof(PpViewType), Enum.GetName(__PpViewType,result));
				return viewValue;
			}
		}
	}
}
