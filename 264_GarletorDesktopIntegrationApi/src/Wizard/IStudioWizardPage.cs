using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Garletor.Desktop.IntegrationApi.Wizard
{
    /// <summary>
    /// A custom wizard page should implement this interface if it needs to be a part of the
    /// studio wizard framework. The studio wizard or custom wizards accepts a set of
    /// custom pages to be registered for the required wizard framework or for a custom wizard.
    /// </summary>
    public interface IStudioWizardPage
    {
        /// <summary>
        /// Gets the parts of the state data that is meant to be exposed to other pages through the
        /// parent wizard <c>IWizard.Data</c> property. The IDictionary object must contain
        /// serializable data only. The data is exposed as a safe read-only dictionary.
        /// </summary>
        IDictionary<string, object> Data { get; }

        /// <summary>
        /// Gets the user friendly description of the page. The description is to be used in a
        /// large tile that is showing the current page, so typically is long. It should be chosen
        /// to avoid repetition with the <c>Title</c>.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the icon of the page. The icon should have 32x32 dimension in order to be shown
        /// correctly.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// Gets the unique identifier of the page. The identifier should be unique in the scope
        /// of the wizard framework. Each wizard page identifier must start by a unique prefix.
        /// For example prefix "Garletor.Desktop.ExampleLibrary" is used by the studio sample custom
        /// wizard action.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets a value indicating whether this instance of the custom wizard page is available.
        /// The current wizard framework will skip this wizard page if the value is set to false, when the wizard moves to the next page.
        /// </summary>
        /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
        bool IsAvailable { get; }

        /// <summary>
        /// Gets the user friendly title (or name) of the page. The title is to be used as the
        /// page name in the studio native wizard framework. It is also used in the large tile.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Gets the view model for this page. This is the view model that will be set as the data
        /// context to the view. It must implement the notify property chanded interface and thus
        /// it enables the automatic data binding (for example automatic validation).
        /// </summary>
        INotifyPropertyChanged ViewModel { get; }

        /// <summary>
        /// Gets the view type for the view to be used for this wizard page.
        /// </summary>
        /// <value>The type of the view.</value>
        Type ViewType { get; }

        /// <summary>
        /// Invoked when the wizard framework is about to show this page. It is the
        /// last invocation on the page before being displayed so the page can do
        /// its maintenance or internal refreshing before it is displayed.
        /// </summary>
        void OnShow();

        /// <summary>
        /// Sets the shared data for the custom wizard, so the page can use it. Please note
        /// that the dictionary is read-only data.
        /// </summary>
        /// <param name="sharedData">dictionary of custom wizard shared data, read-only.</param>
        void SetSharedData(IDictionary<string, object> sharedData);

        /// <summary>
        /// Invoked when the help button is clicked in the wizard framework and the page is
        /// currently displayed and can handle its own help display.
        /// </summary>
        void ShowHelp();

        /// <summary>
        /// Submit the current state of the page to the wizard framework. The wizard
        /// framework will determine the next page to display next depending on the
        /// data that is submitted. If the value returned is true, then submission
        /// was successful and the wizard framework has moved the current page to the
        /// next page. If the value returned is false then submission was unsucessful
        /// and it is not allowed to move beyond the current page.
        /// </summary>
        /// <returns><c>True</c> if the submission was successful; <c>False</c>, otherwise (prevents from moving forward).</returns>
        bool Submit();
    }
}
