/*
 * Copies a LoadingViewModel's loading and error flags into two bindable dependency properties, so
 * that XAML triggers or bindings on this control can react to them. The view model comes from the
 * control's resources under the key "LoadingViewModel". The constructor subscribes to it, and each
 * property-change notification copies just the flag that changed.
 */
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
    public partial class LoadingView : UserControl
    {
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register(
            nameof(IsLoading),
            typeof(bool),
            typeof(LoadingView),
            new PropertyMetadata(default(bool)));

        public static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register(
            nameof(HasError),
            typeof(bool),
            typeof(LoadingView),
            new PropertyMetadata(default(bool)));

        public LoadingView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which loads the XAML resources that Model reads.
            // Current values are not copied here, so both properties stay false until the model
            // raises a change.
            this.Model.PropertyChanged += Model_PropertyChanged;
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications for other property names are ignored.
            if (e.PropertyName == nameof(Model.HasError))
            {
                this.HasError = Model.HasError;
            }
            else if (e.PropertyName == nameof(Model.IsLoading))
            {
                this.IsLoading = Model.IsLoading;
            }
        }

        public bool IsLoading
        {
            get => (bool) GetValue(IsLoadingProperty);
            set => SetValue(IsLoadingProperty, value);
        }

        public bool HasError
        {
            get => (bool)GetValue(HasErrorProperty);
            set => SetValue(HasErrorProperty, value);
        }

        /// <summary>
        /// The cast throws if the resource is missing or has another type.
        /// </summary>
        protected LoadingViewModel Model => (LoadingViewModel) Resources["LoadingViewModel"];
    }
}
