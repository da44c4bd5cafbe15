/*
 * Finds the Window that encloses an element by walking up its Parent links, then runs an action on
 * that Window.
 */
using System;
using System.Windows;

namespace OpenAI.Provider.Extensions
{
    public static class WindowsControlUtils
    {
        public static void ForWindowFromFrameworkElement(this object frameworkElement, Action<Window> action)
        {
            FrameworkElement parent = frameworkElement as FrameworkElement;
            while (!(parent is Window))
            {
                if (parent == null) break;
                parent = parent.Parent as FrameworkElement;
            }
            // The action receives null when no Window ancestor exists or the input is not a
            // FrameworkElement.
            action.Invoke(parent as Window);
        }
    }
}
