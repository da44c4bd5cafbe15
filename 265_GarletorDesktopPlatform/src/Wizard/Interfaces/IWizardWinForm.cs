using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard.Interfaces
{
    /// <summary>
    /// The IWizardForm describes all the behaviour that all Wizard Form classes must implement. Wizard forms are different from most 
    /// types of forms in that that control flow through them is very stylised. Navigation to different pages (which may or may not be 
    /// different forms) is only allowed in very strict way. Also the forms must be structured in such a way that they can appear to be 
    /// be different wizard pages of totally separate forms. This means that each Wizard Form contains a small number of compoments which 
    /// are these days usually called "User Controls" (UserControls). Each Wizard Form itself is another UserControlable to be given a 
    /// more functional display.
    /// </summary>
    public interface IWizardWinForm<TWizardData> : IWizardForm<TWizardData>, IDisposable where TWizardData : IWizardData
    {
        /// <summary>
        /// Gets or sets a value that represents the size of form instance.
        /// </summary>
        Size Size { get; set; }

        /// <summary>
        /// Gets or sets a value that represents the minimum size of the form instance.
        /// </summary>
        Size MinimumSize { get; set; }

        /// <summary>
        /// Gets or sets a value that represents the border style of the form instance.
        /// </summary>
        FormBorderStyle FormBorderStyle { get; set; }
    }
}
