using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Settings pages hosted in a control that can be placed on any form (e.g. a wizard page).
    /// </summary>
    public interface ISettingsControl : IAbstractSettingsHost, IDisposable
    {
        Control Control { get; }

        bool DisplaySingleRootCategoryNode { get; set; }

        bool AlwaysShowSettingsHierarchy { get; set; }

        bool Save();

        void Cancel();

        void Help();
    }
}
