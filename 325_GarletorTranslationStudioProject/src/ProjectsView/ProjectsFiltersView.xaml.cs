/*
 * Debounces typing in the project-name box and pushes the text into the view model's SearchTerm,
 * which rebuilds the project filter. Each text change restarts a one-second timer, and the search
 * is applied only when the timer fires. Pressing Return applies the search at once through the
 * same tick handler.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    /// <summary>
    /// Interaction logic for ProjectsFiltersView.xaml
    /// </summary>
    public partial class ProjectsFiltersView : UserControl, IInternalUIControl, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// One-shot debounce timer; it is stopped on every tick, so it fires once per burst of
        /// typing.
        /// </summary>
        private readonly DispatcherTimer _timer;
        private readonly ProjectsFiltersViewModel _projectsFiltersViewModel;

        #endregion

        #region Constructors

        public ProjectsFiltersView(ProjectsFiltersViewModel projectsFiltersViewModel)
        {
            _projectsFiltersViewModel = projectsFiltersViewModel;
           
            InitializeComponent();
            DataContext = _projectsFiltersViewModel;

            // The interval is the idle delay. With one second, typing "ab" quickly applies "ab"
            // once, one second after the last key.
            _timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };

            _timer.Tick += OnTimerTick;
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
        }

        #endregion

        #region Event Handlers

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from firing again on an unchanged text. It also
            // cancels a pending tick when Return triggers this handler directly.
            _timer.Stop();
            _projectsFiltersViewModel.SearchTerm = ProjectName.Text;
        }

        private void ProjectName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Reuses the tick logic so Return skips the one-second wait and applies the
                // current text immediately.
                OnTimerTick(sender, e);
            }
        }

        private void ProjectName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stop then Start resets the countdown, so the full interval is measured from the
            // latest change.
            _timer.Stop();
            _timer.Start();
        }

        #endregion
    }
}
