/*
 * Exposes an unmanaged import component to .NET through COM interop: a creatable import class, the
 * dual interfaces it implements, a processing-mode enum and a progress event. Calls on
 * MtImportClass go straight to the COM object by dispatch ID. Init and InitConnection both hand
 * over a termbase as a raw IUnknown together with an et_Processing mode. Progress reports travel
 * the other way: adding an OnProgress handler lazily finds the object's connection point and
 * advises a fresh sink helper for that handler, and the sink forwards each callback to its
 * delegate. The event provider keeps each sink's advise cookie so removal can unadvise it and,
 * once no sinks remain, release the connection point.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Import.Interop
{
	/// <summary>
	/// Same four members in the same order as et_Processing, so each has the same value, 0 through
	/// 3.
	/// </summary>
	public enum __MIDL___MIDL_itf_MtImport_0000_0000_0001 : int
	{
		ec_NoPerformProcess,
		ec_OnlyPerformProcess,
		ec_PerformProcess,
		ec_ScriptProcess
	}

	/// <summary>
	/// Values run 0 to 3 in declaration order; the two aliases below add names but no values, so
	/// the enum still has four distinct values.
	/// </summary>
	public enum et_Processing : int
	{
		ec_NoPerformProcess,
		ec_OnlyPerformProcess,
		ec_PerformProcess,
		ec_ScriptProcess,

		// The names the administrator's catalog jobs give the modes above: a definition made in the wizard without
		// running it, and a definition run.
		et_PROCESSING_ADD = ec_NoPerformProcess,
		mtProcessingNormal = ec_PerformProcess
	}

	/// <summary>
	/// Dispatch-only outgoing interface that the COM object calls to report progress; the managed
	/// side implements it through the sink helper below.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("5C1D5F16-3D42-4B17-82E8-059275C11D64")]
	public interface _ICommonEvents
	{
		/// <summary>
		/// The callee sets Cancel and the value goes back to the COM object raising the event.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnProgress([In] int ProcessedEntries, [In] int TotalEntries, out bool Cancel);
	}

	/// <summary>
	/// Matches OnProgress exactly, so the sink helper can forward both counts and the cancel flag
	/// unchanged.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ICommonEvents_OnProgressEventHandler([In] int ProcessedEntries, [In] int TotalEntries, out bool Cancel);

	/// <summary>
	/// Every member is extern, so each call is dispatched to the COM object and the DispId values
	/// and parameter marshalling must match the type library. The ComSourceInterfaces string names
	/// the event interface, ended by a double null as that attribute's list format requires.
	/// </summary>
	[ComImport]
	[Guid("CE4E600D-3C26-469E-A8F0-274700A02B9A")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Garletor.MultiTerm.Import.Interop._ICommonEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class MtImportClass : IMtImport, MtImport, _ICommonEvents_Event
	{
		public virtual extern event _ICommonEvents_OnProgressEventHandler OnProgress;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void ShowWizard();
		/// <summary>
		/// Takes the termbase as a raw IUnknown plus the processing mode; InitConnection (DispId
		/// 22) takes the same two plus a termbase name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		public virtual extern string GetObject();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDefinitionName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDescription();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAdditionalInfo();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void Update();
		/// <summary>
		/// ShowWizardIsOK and UpdateAndIsSuccess return a bool, where ShowWizard and Update return
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern bool ShowWizardIsOK();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern bool UpdateAndIsSuccess();
		/// <summary>
		/// DispId 9 sits out of sequence because dispatch IDs come from the type library, not
		/// declaration order; this member belongs to IMtImport, not IMtCommonAccess.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void SetSourceTarget([In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLocale, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLocale);

	}

	/// <summary>
	/// Shared dual interface; its members use DispIds 1 to 8 and 20 to 25.
	/// </summary>
	[ComImport]
	[Guid("341F52D6-E403-4D78-A871-DA211D9FCBF0")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMtCommonAccess
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ShowWizard();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		string GetObject();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefinitionName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDescription();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(20)]
		string GetAdditionalInfo();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Update();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool ShowWizardIsOK();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		bool UpdateAndIsSuccess();
	}

	/// <summary>
	/// Redeclares every IMtCommonAccess member in the same order because COM interop builds a
	/// derived interface's vtable from its own declarations, not from the managed base; reordering
	/// or dropping one shifts every slot after it. Adds SetSourceTarget, taking language and locale
	/// for both source and target.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("971FA416-1F84-4BF2-8FA4-96E02CE9763D")]
	public interface IMtImport : IMtCommonAccess
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ShowWizard();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void InitObject([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetObject();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDefinitionName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void SetDefinitionName([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetDescription();
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDescription([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAdditionalInfo();
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetAdditionalInfo([In][MarshalAs(UnmanagedType.BStr)] string bstrObject);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void InitConnection([In][MarshalAs(UnmanagedType.IUnknown)] object xo_termbase, [In][MarshalAs(UnmanagedType.BStr)] string termbaseName, [In][ComAliasName("Garletor.MultiTerm.Import.Interop.et_Processing")] et_Processing eo_option);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void Update();
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ShowWizardIsOK();
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool UpdateAndIsSuccess();
		/// <summary>
		/// Declared after the inherited members, so it takes the vtable slot following
		/// UpdateAndIsSuccess.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void SetSourceTarget([In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrSourceLocale, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLang, [In][MarshalAs(UnmanagedType.BStr)] string bstrTargetLocale);
	}

	/// <summary>
	/// Sink object handed to Advise; one is created per subscribed handler, holding that handler
	/// and the cookie Advise returned.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ICommonEvents_SinkHelper : _ICommonEvents
	{
		public _ICommonEvents_OnProgressEventHandler m_OnProgressDelegate;
		/// <summary>
		/// Cookie from IConnectionPoint.Advise; remove_OnProgress passes it to Unadvise to
		/// disconnect this sink alone.
		/// </summary>
		public int m_dwCookie;
		public void OnProgress(int processedEntries, int totalEntries, out bool cancel)
		{
			// Copying to a local means the delegate checked for null is the same one invoked, even
			// if the field changes in between.
			_ICommonEvents_OnProgressEventHandler onProgressDelegate = m_OnProgressDelegate;
			if (onProgressDelegate != null)
			{
				onProgressDelegate(processedEntries, totalEntries, out cancel);
				return;
			}
			// The out parameter must be set even with no handler; false requests no cancellation.
			cancel = false;
		}

		internal _ICommonEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnProgressDelegate = null;
		}
	}

	internal sealed partial class _ICommonEvents_EventProvider : _ICommonEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak so the provider does not keep the COM object alive; Init casts Target, so the
		/// container must still be alive when the first handler is added.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per add; null until the first add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs on the first add, and again on the next add after the last removal reset the
		/// connection point to null.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint result = null;
			// Interface ID handed to FindConnectionPoint to pick which outgoing interface to
			// connect to.
			Guid riid = new Guid(new byte[] { 22, 95, 29, 92, 66, 61, 23, 75, 130, 232, 5, 146, 117, 193, 29, 100 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out result);
			m_ConnectionPoint = result;
			m_aEventSinkHelpers = new ArrayList();
		}


		public void add_OnProgress(_ICommonEvents_OnProgressEventHandler handler)
		{
			// Locking the provider keeps the lazy Init, the advise and the list update from
			// interleaving with another add or a remove.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ICommonEvents_SinkHelper eventSink = new _ICommonEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise runs before the delegate is stored, so a callback arriving in between
				// finds no delegate and answers cancel = false.
				m_ConnectionPoint.Advise(eventSink, out pdwCookie);
				eventSink.m_dwCookie = pdwCookie;
				eventSink.m_OnProgressDelegate = handler;
				// Adding the same handler twice creates two sinks and two advises; each remove
				// undoes one of them.
				m_aEventSinkHelpers.Add(eventSink);
			}
		}


		public void remove_OnProgress(_ICommonEvents_OnProgressEventHandler handler)
		{
			lock (this)
			{
				// Null when nothing was ever added or the last sink was already removed; removing
				// then does nothing.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is taken before any removal, so count > 1 below means other sinks remain
				// after this one goes.
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					while (true)
					{
						_ICommonEvents_SinkHelper sinkHelper = (_ICommonEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Only the first matching sink is removed, then the loop stops.
						if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Example: with two sinks, removing one sees count 2 and keeps the
							// connection point; removing the last sees count 1, releases the
							// connection point and resets both fields, so the next add runs Init
							// again.
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						// When none of the count entries matches, the list and connection point
						// stay unchanged.
						if (++index >= count)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Casting a COM object queries for IConnectionPointContainer, so an object without it
		/// throws InvalidCastException here.
		/// </summary>
		public _ICommonEvents_EventProvider(object ConnectionPointContainer)
		{
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ConnectionPointContainer);
		}

		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
