/*
 * Carries what the wizard window is opened with: its view model, each page's view and view model
 * types, its sizes and its icon.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class WizardBuildData
    {
        /// <summary>
        /// Width and Height stay 0 until set; the builder overwrites all four sizes from its
        /// configuration.
        /// </summary>
        public WizardBuildData()
        {
            MinHeight = 400;
            MinWidth = 400;
        }

        public IWizardWindowViewModel ViewModel { get; internal set; }

        internal IList<(System.Type View, System.Type ViewModel)> PageMappings { get; set; }
        internal int MinWidth { get; set; }
        internal int Width{ get; set;}
        internal int MinHeight { get; set; }
        internal int Height { get; set; }
        internal ImageSource WindowIcon { get; set; }
    }
}
