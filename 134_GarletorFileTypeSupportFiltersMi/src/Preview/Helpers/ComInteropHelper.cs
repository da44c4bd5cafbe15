/*
 * Hooks and unhooks named events of an application object through reflection, and releases COM
 * references. Both event methods look the event up on the object's runtime type, bind a public
 * method of the handler owner into a delegate of the event's handler type, then add or remove it.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers
{
	using System;
	using System.Reflection;

	internal static class ComInteropHelper
	{
		#region Public methods

		public static void AddApplicationEventHandler(object obj, object application, string eventName, string methodName)
		{
			dynamic localApplication = application;
			dynamic myEvent = GetEventInfo(localApplication, eventName);
			dynamic delegateType = CreateEventHandler(obj, methodName, myEvent);
			myEvent.AddEventHandler(localApplication, delegateType);
		}

		public static void RemoveApplicationEventHandler(object obj, object application, string eventName, string methodName)
		{
			dynamic localApplication = application;
			dynamic myEvent = GetEventInfo(localApplication, eventName);
			// A new delegate with the same target and method compares equal, so it removes the one
			// added earlier.
			dynamic delegateType = CreateEventHandler(obj, methodName, myEvent);
			myEvent.RemoveEventHandler(localApplication, delegateType);
		}

		#endregion

		#region Private methods

		private static dynamic GetEventInfo(dynamic application, string eventName)
		{
			return application.GetType().GetEvent(eventName);
		}

		private static dynamic CreateEventHandler(object obj, string methodName, dynamic eventInfo)
		{
			// Finds only public methods, and an overloaded name makes this throw.
			MethodInfo methodInfo = obj.GetType().GetMethod(methodName);
			dynamic tDelegate = eventInfo.EventHandlerType;
			return Delegate.CreateDelegate(tDelegate, obj, methodInfo);
		}

		#endregion

		public static void ReleaseComObject(object obj)
		{
			try
			{
				// Only COMException is swallowed, so other failures still propagate.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
			}
			catch(System.Runtime.InteropServices.COMException)
			{
			}
		}
	}
}
