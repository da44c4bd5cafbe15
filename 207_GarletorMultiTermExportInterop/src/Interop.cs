/*
 * Declares the managed view of an export component reached over COM: dual interfaces whose member
 * order fixes their vtable layout, a creatable class bound to them, a processing-mode enum, and
 * the progress event plumbing. A caller creates the class through the MtExport interface, sets it
 * up through Init or InitConnection, and then calls its other members. Progress arrives through
 * the _ICommonEvents source interface. Subscribing goes through _ICommonEvents_EventProvider,
 * which finds the connection point lazily and advises one _ICommonEvents_SinkHelper per handler.
 * It keeps those sinks in a list guarded by a lock on the provider, and releases the connection
 * point when the last sink is removed.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Garletor.MultiTerm.Export.Interop
{
	/// <summary>
	/// Implements _ICommonEvents so the COM source can call it, and forwards each OnProgress call
	/// to one managed delegate; FHidden keeps it out of type library browsing.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ICommonEvents_SinkHelper : _ICommonEvents
	{
		/// <summary>
		/// Assigned by add_OnProgress only after Advise succeeds, and compared with Equals by
		/// remove_OnProgress to find which sink to drop.
		/// </summary>
		public _ICommonEvents_OnProgressEventHandler m_OnProgressDelegate;

		/// <summary>
		/// Holds the cookie returned by Advise, which is the only key Unadvise accepts for this
		/// sink.
		/// </summary>
		public int m_dwCookie;

		internal _ICommonEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnProgressDelegate = null;
		}

		/// <summary>
		/// Cancel is an out parameter, so every path must assign it; with no delegate the source is
		/// told false.
		/// </summary>
		public void OnProgress(int processedEntries, int totalEntries, out bool cancel)
		{
			if (m_OnProgressDelegate != null)
			{
				m_OnProgressDelegate(processedEntries, totalEntries, out cancel);
				return;
			}
			cancel = false;
		}
	}
	internal sealed partial class _ICommonEvents_EventProvider : _ICommonEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the COM object alive; Init reads Target and casts it
		/// on each initialisation.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Null until the first add and again after the last sink is removed; it holds only
		/// _ICommonEvents_SinkHelper instances.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not yet initialised or already released; add_OnProgress uses this to decide
		/// whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only from add_OnProgress under the lock: it finds the connection point for the
		/// interface identified by the GUID built below, then starts an empty sink list.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid guid = new Guid(new byte[16]
			{
				165,
				132,
				120,
				201,
				128,
				107,
				51,
				76,
				165,
				245,
				244,
				69,
				207,
				115,
				198,
				97
			});
			((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Every call advises a new sink, so adding the same handler twice creates two sinks and
		/// each progress call reaches it twice; the lock on this serialises adds with removals.
		/// </summary>
		public void add_OnProgress(_ICommonEvents_OnProgressEventHandler handler)
		{
			bool lockTaken = false;
			Monitor.Enter(this, ref lockTaken);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ICommonEvents_SinkHelper sinkHelper = new _ICommonEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				// Until this line runs, a call from the source reaches a sink with no delegate and
				// receives cancel = false.
				sinkHelper.m_OnProgressDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Removes only the first sink whose delegate equals the handler; nothing happens when the
		/// list is null or nothing matches. For example, a handler added twice needs two removals
		/// before the source stops calling it.
		/// </summary>
		public void remove_OnProgress(_ICommonEvents_OnProgressEventHandler handler)
		{
			bool lockTaken = false;
			Monitor.Enter(this, ref lockTaken);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					if (0 < count)
					{
						int index = 0;
						while (true)
						{
							_ICommonEvents_SinkHelper sinkHelper = (_ICommonEvents_SinkHelper)m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Count was read before RemoveAt, so count <= 1 means the list is
								// now empty: with count 1 the last sink is gone, the connection
								// point is released and both fields are nulled, so the next add
								// runs Init again.
								if (count <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
							if (++index >= count)
							{
								break;
							}
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when the container does not expose
		/// IConnectionPointContainer, so such a provider is never created.
		/// </summary>
		public _ICommonEvents_EventProvider(object container)
		{
			m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}

		public void Dispose()
		{
			// Calls Finalize through reflection, which dispatches virtually to this instance's
			// override if it has one.
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			// Stops the garbage collector from calling the finalizer a second time after Dispose
			// has already run it.
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Dual interface: early-bound callers use vtable slots in declaration order, late-bound
	/// callers use the DispIds, so reordering members breaks the former even when the DispIds are
	/// unchanged.
	/// </summary>
	[Guid("341F52D6-E403-4D78-A871-DA211D9FCBF0")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IMtCommonAccess
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void ShowWizard();

		/// <summary>
		/// The termbase object is passed as a raw IUnknown, and the mode is passed as the integer
		/// value of et_Processing.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetObject();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefinitionName();

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDescription();

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAdditionalInfo();

		[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		/// <summary>
		/// Takes the same kinds of termbase object and mode as Init, plus a termbase name passed as
		/// a BSTR.
		/// </summary>
		[DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
		void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
		void Update();

		[DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
		bool ShowWizardIsOK();

		[DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
		bool UpdateAndIsSuccess();
	}
	/// <summary>
	/// Repeats every base member with new, in the same order, so this interface's vtable begins
	/// with the inherited slots; SetSourceTarget comes last in the vtable even though its DispId is
	/// 9.
	/// </summary>
	[Guid("DF135B76-FA24-4E08-9386-0D9D44EDAC10")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IMtExport : IMtCommonAccess
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		new void ShowWizard();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		new void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		new void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetObject();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetDefinitionName();

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		new void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetDescription();

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		new void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetAdditionalInfo();

		[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		new void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
		new void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
		new void Update();

		[DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
		new bool ShowWizardIsOK();

		[DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
		new bool UpdateAndIsSuccess();

		/// <summary>
		/// Takes four BSTRs in this order: source language, source locale, target language and
		/// target locale.
		/// </summary>
		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		void SetSourceTarget([In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLocale, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLocale);
	}
	/// <summary>
	/// CoClass lets C# code write new MtExport(), which creates an MtExportClass instance.
	/// </summary>
	[CoClass(typeof(MtExportClass))]
	[Guid("DF135B76-FA24-4E08-9386-0D9D44EDAC10")]
	public interface MtExport : IMtExport
	{
	}
	/// <summary>
	/// ComImport with extern members: the runtime creates the COM object by this class GUID and
	/// routes calls to it; ComSourceInterfaces names _ICommonEvents as the event source, and the
	/// list ends with a double null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("EC25D3BD-53D3-45B5-8772-ED6CEAFCE4D3")]
	[ComSourceInterfaces("Garletor.MultiTerm.Export.Interop._ICommonEvents\0\0")]
	[ComImport]
	public class MtExportClass : IMtExport, MtExport, _ICommonEvents_Event
	{
		/// <summary>
		/// Subscribing hooks the handler to the _ICommonEvents source through connection points,
		/// not through a managed field.
		/// </summary>
		public virtual extern event _ICommonEvents_OnProgressEventHandler OnProgress;
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowWizard();

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetObject();

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDefinitionName();

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDescription();

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAdditionalInfo();

		[DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);

		[DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Export.Interop.et_Processing")] et_Processing eo_option);

		[DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Update();

		[DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool ShowWizardIsOK();

		[DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool UpdateAndIsSuccess();

		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSourceTarget([In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLocale, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLocale);
	}
	/// <summary>
	/// Dispatch-only: the source calls OnProgress by DispId 1, and _ICommonEvents_SinkHelper is the
	/// managed implementation that receives it.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("C97884A5-6B80-4C33-A5F5-F445CF73C661")]
	[ComImport]
	public interface _ICommonEvents
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void OnProgress([In] int ProcessedEntries, [In] int TotalEntries, out bool Cancel);
	}
	/// <summary>
	/// Mirrors the signature of _ICommonEvents.OnProgress, so the Cancel value a handler sets flows
	/// back to the COM source through the sink.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ICommonEvents_OnProgressEventHandler([In] int ProcessedEntries, [In] int TotalEntries, out bool Cancel);
	/// <summary>
	/// Has the same four names, valued 0 to 3, as et_Processing.
	/// </summary>
	public enum __MIDL___MIDL_itf_MtExport_0000_0000_0001
	{
		ec_NoPerformProcess,
		ec_OnlyPerformProcess,
		ec_PerformProcess,
		ec_ScriptProcess
	}
	/// <summary>
	/// Values are 0 to 3 by position and are passed to the component as integers, so reordering the
	/// members changes the numbers sent.
	/// </summary>
	public enum et_Processing
	{
		ec_NoPerformProcess,
		ec_OnlyPerformProcess,
		ec_PerformProcess,
		ec_ScriptProcess,

		// The names the administrator's catalog jobs give the modes above: a definition made in the wizard without
		// running it, and a definition run.
		et_PROCESSING_ADD = ec_NoPerformProcess,
		/// <summary>
		/// Equals 2, the same value as ec_PerformProcess.
		/// </summary>
		mtProcessingNormal = ec_PerformProcess
	}
}
