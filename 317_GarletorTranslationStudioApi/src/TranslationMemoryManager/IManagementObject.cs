/*
 * Defines the layers of management object interfaces. The base exposes name, description, Uri and
 * icon and raises property-change events. Derived interfaces add a properties dialog, a read-only
 * variant of it, removal, and opening for maintenance. The last one lives in a second namespace
 * and refers to the base by its full name.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    public interface IManagementObject : INotifyPropertyChanged
    {
        string Name { get; }
        string Description { get; }
        Uri Uri { get; }
        Icon Icon { get; }
    }

    public interface IManagementObjectWithProperties : IManagementObject
    {
        void ShowPropertiesDialog(System.Windows.Forms.IWin32Window ownerWindow);
    }

    public interface IManagementObjectWithReadOnlyProperties : IManagementObjectWithProperties
    {
        /// <summary>
        /// This overload adds a readOnly flag. The one-argument version it inherits stays
        /// available.
        /// </summary>
        void ShowPropertiesDialog(System.Windows.Forms.IWin32Window ownerWindow, bool readOnly);
    }

    public interface IRemoveableManagementObject : IManagementObject
    {
        void Remove();
    }
}

namespace Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager
{
    /// <summary>
    /// The base interface is in the first namespace above, so it is named in full.
    /// </summary>
    public interface IOpenForMaintance : Garletor.TranslationStudio.Api.TranslationMemoryManager.IManagementObject
    {
        void OpenForMaintenance();
    }
}
