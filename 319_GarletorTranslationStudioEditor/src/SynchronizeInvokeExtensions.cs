using System;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// Runs a delegate that takes no arguments on the thread of the object (the studio's user interface thread).
	/// </summary>
	internal static class SynchronizeInvokeExtensions
	{
		public static object Invoke(this ISynchronizeInvoke target, Delegate method)
		{
			return target.Invoke(method, null);
		}
	}
}
