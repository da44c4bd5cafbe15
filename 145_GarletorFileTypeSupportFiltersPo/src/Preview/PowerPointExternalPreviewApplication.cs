using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Security.Principal;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using Garletor.FileTypeSupport.Filters.PowerPoint2003.PowerPointInterop;
using IAbstractPreviewApplication = Garletor.FileTypeSupport.Framework.IntegrationApi.IAbstractPreviewApplication;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.PowerPoint2003.Preview
{
	/// <summary>
	/// Uses Power Point to launch the preview in an external application window.
	/// </summary>
	internal class PowerPointExternalPreviewApplication:GenericExteralPreviewApplication
	{
		/// <summary>
		/// HRESULT returned when opening the preview file fails; Launch maps it to a readable
		/// message instead of the raw COM error.
		/// </summary>
		private const uint OfvFailure = 0x80048242;
		private Application _pptApplication = null;
		private object _pptPresentationObj = null;
		private Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;
		private Delegate _presentationCloseDelegate = null;
		private string _fileName = null;
		private bool _isClosing = false;

		#region IExternalPreviewApplication Members
		
		/// <summary>
		/// Launches the specified external ppt preview application loading the preview file.
		/// </summary>
		public override void Launch()
		{
			//Only one preview is allowed at a time, use PowerPoint's single instance model.
			if (_pptApplication != null)
			{
				//Try to remove the close delegate if previously registered
				if (_presentationCloseDelegate != null)
				{
					RemovePresentationCloseDelegate();
					_presentationCloseDelegate = null;
				}

				// Only the wrapper reference is dropped here, the running program is not quit, so
				// a later preview can reuse the same single instance.
				_pptApplication = null;
			}
			// Reset so a close notification for the new preview is acted on again after an earlier
			// preview was closed by the user.
			_isClosing = false;
			_pptApplication = PowerPointPIA.GetApplication();

			if (_pptApplication != null)
			{
				if (MonitorApplicationExit)
				{
					// Registered before Open so a close of this presentation that happens at once
					// is not missed.
					AddPresentationCloseDelegate();
				}
				try
				{
					_pptPresentationObj = Open(_pptApplication, PreviewFile.FilePath);
				}
				catch (Exception ex)
				{
					//if the preview file carries a macro then ppt will show a confirmation dialog,
					//the user could then reject/deny running that macro, the ppt will throw a 
					//COMException with the error VBE6.DLL. Check if there aren't any other presentations
					//then quit the application.
					if (_pptApplication.BaseObject != null &&
					    GetPresentationsCount(_pptApplication.BaseObject) == 0)
					{
						_pptApplication.Quit();
						_pptApplication.Dispose();
						_pptApplication = null;
					}

					if (ex.InnerException is COMException)
					{
						COMException comException = ex.InnerException as COMException;
						//hide the exception when user choosed not to run the with macros.
						if (comException.ErrorCode == unchecked((int)OfvFailure))
						{
							throw new Exception(StringResources.OFVFileOpenError);
						}
					}
					// Any other failure is rethrown unchanged, keeping its original stack trace.
					throw;
				}
				// Recorded only after a successful open; the close handler and NotifyCanClose
				// match presentations against this full path.
				_fileName = PreviewFile.FilePath;
			}
		}

		/// <summary>
		/// Notifies the tagprocessor can close.
		/// </summary>
		public override void NotifyCanClose()
		{
			//ppt will shutdown the application if this was the last Presentation.
			if (!_isClosing && _pptPresentationObj != null)
			{
				//remove while we do the close so that we don't get a close event.
				if (_presentationCloseDelegate != null)
				{
					RemovePresentationCloseDelegate();
					_presentationCloseDelegate = null;
				}
				
				// The user may have closed the presentation directly, so Close is only invoked
				// when a presentation with the same full path is still open.
				if (IsPresentationOpen(_pptApplication.BaseObject, _fileName))
				{
					_pptPresentationObj.GetType().InvokeMember("Close",
					                                           BindingFlags.Public |
					                                           BindingFlags.Instance |
					                                           BindingFlags.InvokeMethod, null, _pptPresentationObj, null,
					                                           CultureInfo.InvariantCulture);
					Marshal.ReleaseComObject(_pptPresentationObj);
				}

				_pptPresentationObj = null;

				// The program is shut down only when this preview was the last open presentation.
				if (_pptApplication != null && _pptApplication.BaseObject != null &&
				    GetPresentationsCount(_pptApplication.BaseObject) == 0)
				{
					_pptApplication.Quit();
					_pptApplication.Dispose();
					_pptApplication = null;
				}
			}
		}
		#endregion

		#region IDispose Members

		/// <summary>
		/// Dispose resources. Use standard dispose pattern. This class is designed to be sub-classed. 
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Calls dispose.
		/// </summary>
		~PowerPointExternalPreviewApplication()
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposes the resources.
		/// </summary>
		/// <param name="disposing">If true, is assumed to be called from dispose rather than destructor/finalize.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed COM wrappers are only touched when disposing; from the finalizer they may
			// already be finalized.
			if (disposing)
			{
				if (_presentationCloseDelegate != null)
				{
					RemovePresentationCloseDelegate();
					_presentationCloseDelegate = null;
				}
				if (_pptPresentationObj != null)
				{
					Marshal.ReleaseComObject(_pptPresentationObj);
					_pptPresentationObj = null;
				}				
				if(_pptApplication != null)
				{
					_pptApplication.Dispose();
					_pptApplication = null;
				}
				_dispatcher = null;
			}
			base.Dispose(disposing);
			
			if (disposing)
			{
				//the PowerPoint application will not release com object properly the 
				//first time, so explicitly collect.
				GC.Collect();
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// The event is found and hooked by reflection on the runtime type, so no fixed interop
		/// version is referenced at compile time.
		/// </summary>
		private void AddPresentationCloseDelegate()
		{
			EventInfo presentationCloseEvent = _pptApplication.BaseObject.GetType().GetEvent("PresentationClose");

			// Bound to this instance, the dynamic method becomes an instance delegate of the
			// event's own handler type.
			_presentationCloseDelegate =
				CreateDynamicHandler().CreateDelegate(presentationCloseEvent.EventHandlerType, this);

			MethodInfo presentationCloseAddMethod = presentationCloseEvent.GetAddMethod();

			presentationCloseAddMethod.Invoke(_pptApplication.BaseObject, new Object[] {_presentationCloseDelegate});
		}

		/// <summary>
		/// The same delegate instance that was added must be passed, or the removal has no effect.
		/// </summary>
		private void RemovePresentationCloseDelegate()
		{
			// PowerPoint might have been borked
			if (_pptApplication != null && _pptApplication.BaseObject != null)
			{
				EventInfo presentationCloseEvent =
					_pptApplication.BaseObject.GetType().GetEvent("PresentationClose");

				MethodInfo presentationCloseRemoveMethod = presentationCloseEvent.GetRemoveMethod();

				presentationCloseRemoveMethod.Invoke(_pptApplication.BaseObject, new Object[] { _presentationCloseDelegate });
			}
		}

		/// <summary>
		/// Raised by PowerPoint for every presentation that closes, not only the preview, so the
		/// full path is compared below.
		/// </summary>
		private void PresentationCloseHandler(object presentationObj)
		{
			if (presentationObj != null)
			{
				// Read here, on the event's thread, so that only a string crosses over to the
				// dispatcher thread.
				string presentationFullName = GetFullPath(presentationObj);

				// Null after Dispose; events arriving later are then ignored.
				if (_dispatcher != null)
				{
					// Marshalled to the thread that created this object, so PreviewClosed
					// listeners run on that thread.
					_dispatcher.BeginInvoke((Func<string, bool>) delegate(string presentationName)
					{
						if (presentationName == _fileName)
						{
							_isClosing = true;
							//If we don't give the ppt application sometiem to close here
							//a crash is evitable.
							Thread.Sleep(100);
							OnPreviewClosed(this, new PreviewClosedEventArgs(this));
						}
						return (true);
					}
									, presentationFullName);
				}
			}
		}

		/// <summary>
		/// Opens the specified ppt presention in the specified ppt application.
		/// </summary>
		/// <param name="pptApplication">The ppt application to open the presentation in.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		private static object Open(Application pptApplication, string fileName)
		{
			object pptPresentationsObj = null;
			try
			{
				//open the preview
				pptPresentationsObj = GetPresentationsObject(pptApplication.BaseObject);
				return Open(pptPresentationsObj, fileName);
			}
			finally 
			{
				// The Presentations collection is released even when Open throws; the opened
				// presentation itself is returned unreleased for the caller to own.
				if (pptPresentationsObj != null)
				{
					Marshal.ReleaseComObject(pptPresentationsObj);
				}
			}
		}

		/// <summary>
		/// Gets the presentations object from the PowerPoint Application object.
		/// </summary>
		/// <param name="pptApplicationObj">The ppt application object.</param>
		/// <returns></returns>
		private static object GetPresentationsObject(Object pptApplicationObj)
		{
			return pptApplicationObj.GetType().InvokeMember(
				"Presentations",
				BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance,
				null, pptApplicationObj, null);
		}

		/// <summary>
		/// Opens the file using the specified ppt presentations object.
		/// </summary>
		/// <param name="pptPresentationsObj">The ppt presentations object.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		private static object Open(object pptPresentationsObj, string fileName)
		{
			//open normally with window, and with ppt in background because back-
			//ground ppt would crash when quit after handling modal dialog.
			return pptPresentationsObj.GetType().InvokeMember("Open", BindingFlags.InvokeMethod |
			                                                          BindingFlags.Public | BindingFlags.Instance, null,
			                                                  pptPresentationsObj, new Object[] {fileName},
			                                                  CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// Creates a dynamic method that will call our PresentationCloseHandler
		/// </summary>
		/// <returns></returns>
		private static DynamicMethod CreateDynamicHandler()
		{
			// The handler's parameter type must be the interop Presentation type for
			// CreateDelegate to match the event signature.
			Type presentationType = PowerPointPIA.GetType("Microsoft.Office.Interop.PowerPoint.Presentation");

			DynamicMethod callerMethod =
				new DynamicMethod("CallPresentationCloseHandler", null,
				                  new Type[] {typeof (PowerPointExternalPreviewApplication), presentationType},
				                  typeof (PowerPointExternalPreviewApplication));

			ILGenerator ilGenerator = callerMethod.GetILGenerator();

			// Argument 0 is the bound instance, argument 1 the closing presentation, passed
			// straight through.
			ilGenerator.Emit(OpCodes.Ldarg_0);
			ilGenerator.Emit(OpCodes.Ldarg_1);

			MethodInfo presentationCloseHandler =
				typeof (PowerPointExternalPreviewApplication).GetMethod("PresentationCloseHandler",
				                                                        BindingFlags.NonPublic | BindingFlags.Instance |
				                                                        BindingFlags.InvokeMethod);

			ilGenerator.Emit(OpCodes.Call, presentationCloseHandler);

			ilGenerator.Emit(OpCodes.Ret);

			return callerMethod;
		}

		private static int GetPresentationsCount(object pptApplicationObj)
		{
			object presentationsObj = pptApplicationObj.GetType().InvokeMember("Presentations", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, pptApplicationObj, null);
			object result = presentationsObj.GetType().InvokeMember("Count", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, presentationsObj, null);

			Marshal.ReleaseComObject(presentationsObj);
			presentationsObj = null;
			// Count is returned boxed by late binding and is unboxed as int.
			return (int)result;
		}

		private static bool IsPresentationOpen(object pptApplicationObj, string presentationFilePath)
		{
			bool result = false;
			object presentationsObj = pptApplicationObj.GetType().InvokeMember("Presentations", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, pptApplicationObj, null);
			
			IEnumerator oPresentations = (IEnumerator)presentationsObj.GetType().InvokeMember("GetEnumerator", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, presentationsObj, null);
			while (oPresentations.MoveNext())
			{
				object presentationObj = oPresentations.Current;
				// Matching is by exact full path string, with no case or path normalization.
				if (GetFullPath(presentationObj) == presentationFilePath)
				{
					result = true;
					break;
				}
				presentationObj = null;
			}

			Marshal.ReleaseComObject(presentationsObj);
			presentationsObj = null;
			return result;
		}

		/// <summary>
		/// Gets the presentation file path.
		/// </summary>
		/// <param name="presentationObj">The presentation object.</param>
		/// <returns></returns>
		private static string GetFullPath(object presentationObj)
		{
			// Throws if FullName is null, since ToString is called on the result.
			return presentationObj.GetType().InvokeMember(
				"FullName",
				BindingFlags.GetProperty | BindingFlags.Public | BindingFlags.Instance,
				null, presentationObj, null).ToString();
		}
		#endregion
	}
}
