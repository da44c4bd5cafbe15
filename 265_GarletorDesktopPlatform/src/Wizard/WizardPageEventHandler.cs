/*
 * Delegate type for a callback that receives a single wizard page of the given wizard data type.
 */
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{
    public delegate void WizardPageEventHandler<TWizardData>(IWizardPage<TWizardData> wizardPage) where TWizardData : IWizardData;
}
