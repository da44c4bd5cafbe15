/*
 * Describes a view to plugin code through its identity, display text, icon, shortcut key, and
 * enabled and available flags, along with events for changes to either flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.IntegrationApi
{
    public interface IViewContext
    {
        event EventHandler EnabledChanged;
        event EventHandler AvailableChanged;
        string Id { get; }
        string Name { get; }
        string Description { get; }
        Icon Icon{ get; } 
        Keys Shortcut { get; } 
        bool Enabled { get; }
        bool Available { get; }
    }
}
