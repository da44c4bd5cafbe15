/*
 * WPF dialog for the project-locations view model. SetData gives the model a reference to this
 * window before making it the DataContext, so that OK can later close the dialog by setting
 * DialogResult.
 */
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.DefaultProjectLocations
{
    public partial class ProjectLocationsWindow : DisplayWindow, IWindow<IProjectLocationsWindowModel>
    {
        public ProjectLocationsWindow(Microsoft.Extensions.Logging.ILoggerFactory loggerFactory)
			:base(loggerFactory) 
        {
            InitializeComponent();
        }

        #region Implementation of IWindow<in IProjectLocationsWindowModel>

        public void SetData(IProjectLocationsWindowModel model)
        {
            model.SetWindow(this);
            DataContext = model;
        }

        #endregion
    }
}
