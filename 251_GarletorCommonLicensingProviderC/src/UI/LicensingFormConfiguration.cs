using System;
using System.Drawing;
using System.Windows;
using System.Windows.Input;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    /// <summary>
    /// How an application shows the licensing UI: its owner window, the command that closes it and
    /// who shows help.
    /// </summary>
    public class LicensingFormConfiguration
    {
        public Window OwnerWindow { get; set; }

        public Icon Icon { get; set; }

        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// Shows the help topic of a licensing page; without it help shows nothing.
        /// </summary>
        public Action<LicensingHelpIDs> ShowHelp { get; set; }
    }
}
