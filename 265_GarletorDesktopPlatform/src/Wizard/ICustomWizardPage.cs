using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// A wizard page that a plug-in adds: a WPF view type and its view model, with data it shares with
    /// the wizard's other pages.
    /// </summary>
    public interface ICustomWizardPage
    {
        string Id { get; }

        string Title { get; }

        string Description { get; }

        Icon Icon { get; }

        bool IsAvailable { get; }

        /// <summary>
        /// The WPF view class; it needs a public parameterless constructor.
        /// </summary>
        Type ViewType { get; }

        INotifyPropertyChanged ViewModel { get; }

        IDictionary<string, object> Data { get; }

        void OnShow();

        void SetSharedData(IDictionary<string, object> sharedData);

        void ShowHelp();

        /// <summary>
        /// False when the page's input is not acceptable and the wizard must stay on it.
        /// </summary>
        bool Submit();
    }
}
