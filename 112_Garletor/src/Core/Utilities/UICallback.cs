/*
 * Wraps an async callback so that, when its target is a DependencyObject, it runs through that
 * object's Dispatcher; other callbacks, including static ones, come back unchanged.
 */
using System;
using System.Windows;
namespace Garletor.Core.Utilities
{
public static class UICallback
{
	public static AsyncCallback Create(AsyncCallback callback)
	{
		if (callback.Target is DependencyObject)
		{
			DependencyObject dependencyObject = callback.Target as DependencyObject;
			return ar =>
			{
                dependencyObject.Dispatcher.BeginInvoke(() => callback(ar));
			};
		}
		else
			return callback;
	}
}
}
