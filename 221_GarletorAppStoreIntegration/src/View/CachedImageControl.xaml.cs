/*
 * Hosts an image whose caching is handed to a view model stored in the control's resources, and
 * each change of Source starts that model's CacheImageAsync on a thread-pool task.
 */
using Garletor.AppStoreIntegration.ViewModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.View
{
    /// <summary>
    /// Interaction logic for CachedImageControl.xaml
    /// </summary>
    public partial class CachedImageControl : UserControl
    {
        public CachedImageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string, and each change of value runs OnCurrentTimePropertyChanged.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(nameof(Source), typeof(string), typeof(CachedImageControl), new FrameworkPropertyMetadata(string.Empty, OnCurrentTimePropertyChanged));
        public string Source
        {
            get => GetValue(SourceProperty) as string;
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Looked up by resource key, so this is null if the resource is missing or of another
        /// type.
        /// </summary>
        public CachedImageControlViewModel Model => Resources["CachedImageControlViewModel"] as CachedImageControlViewModel;

        private static void OnCurrentTimePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var control = source as CachedImageControl;

            // The task is not awaited, so the property change returns at once while caching runs
            // in the background.
            Task.Run(async () => await control.Model.CacheImageAsync(e.NewValue as string));
        }
    }
}
