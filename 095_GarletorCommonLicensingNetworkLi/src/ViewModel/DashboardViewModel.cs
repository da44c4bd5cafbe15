/*
 * Coordinates loading, activating and deactivating licenses for the dashboard. It subscribes to
 * static events raised by the activation, deactivation and grid view models. It runs the matching
 * data-service call on a background task. It then marshals the resulting feature list to the
 * dispatcher captured when the operation began, and raises the static UpdateLicenseGrids event
 * there so the grid view models refill. StatusBarVisible is shown while each operation runs and
 * hidden once a result arrives or comes back null. A flyout flag separately switches the bound
 * height between 250 and 500.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Garletor.Common.Licensing.NetworkLicenseServer.DataAccess;
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common;
using Xceed.Wpf.Toolkit;
using Command = Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common.Command;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel
{
    class DashboardViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so every LicenseGridViewModel that subscribed in its constructor receives the
        /// refreshed list, whichever dashboard instance raised it.
        /// </summary>
        public static event Action<List<LicensedFeatureViewModel>> UpdateLicenseGrids;

        /// <summary>
        /// Starts at the collapsed height, which matches the flyout flag starting as false.
        /// </summary>
        private int _actualHeight = MIN_HEIGHT;
        private Visibility _showStatus = Visibility.Hidden;

        private readonly LicenseRepository _licenseRepository;
        private const int MAX_HEIGHT = 500;
        private const int MIN_HEIGHT = 250;

        /// <summary>
        /// Performs the load, activate and deactivate operations; every call to it in this class
        /// runs inside a task, not on the UI thread.
        /// </summary>
        public IDataService _dataService;

        private int _currentProgress;
        private bool _showGriViewFlyOut;
        private BackgroundWorker worker = new BackgroundWorker();
        private ObservableCollection<ViewModelBase> _viewModels;


        public DashboardViewModel()
        {
            _dataService = new DataService();
            _licenseRepository = new LicenseRepository();

            // These are static events, so this instance handles requests from any activation,
            // deactivation or grid view model, not only ones it created.
            ActivationControlViewModel.OnLicenseActivated += ActivateLicense;

            DeactivateControlViewModel.DeactivateLicense += DeactivateLicense;
            LicenseGridViewModel.DeactivateLicense += DeactivateLicense;
            LicenseGridViewModel.DeactivateMultipleLicenses += DeactivateMultipleLicense;


            // Starts the initial load during construction; the constructor returns before the data
            // arrives.
            PopulateGrid();
        }

        /// <summary>
        /// Created lazily on first access; later reads return the same collection.
        /// </summary>
        public ObservableCollection<ViewModelBase> ViewModels => _viewModels ?? (_viewModels = new ObservableCollection<ViewModelBase>());

        public int CurrentProgress
        {
            get { return _currentProgress; }
            private set
            {
                // Raises change notification only when the value actually differs.
                if (_currentProgress != value)
                {
                    _currentProgress = value;
                    RaisePropertyChanged(nameof(CurrentProgress));
                }
            }
        }

        /// <summary>
        /// Besides its own notification, the setter drives the height: true sets 500, false sets
        /// 250; an unchanged value does neither.
        /// </summary>
        public bool ShowGriViewFlyOut
        {
            get { return _showGriViewFlyOut; }
            set
            {
                if (_showGriViewFlyOut == value) return;
                _showGriViewFlyOut = value;
                RaisePropertyChanged(nameof(ShowGriViewFlyOut));
                if (!value)
                {
                    ActualHeight = MIN_HEIGHT;
                }
                else
                {
                    ActualHeight = MAX_HEIGHT;
                }

            }
        }

        /// <summary>
        /// Bound window height; setting the current value again raises no notification.
        /// </summary>
        public int ActualHeight
        {
            get => _actualHeight;
            set
            {
                if (_actualHeight == value) return;
                _actualHeight = value;
                RaisePropertyChanged(nameof(ActualHeight));
            }
        }

        public Visibility StatusBarVisible
        {
            get => _showStatus;
            set
            {
                if (_showStatus == value) return;
                _showStatus = value;
                RaisePropertyChanged(nameof(StatusBarVisible));
            }
        }

        /// <summary>
        /// Loads the activated features on a background task and hands them to the grids; a null
        /// result leaves the grids unchanged.
        /// </summary>
        private void PopulateGrid()
        {
            StatusBarVisible = Visibility.Visible;
            List<LicensedFeatureViewModel> licensedFeatures = null;

            // Captured on the calling thread before the task starts, so the grid update can later
            // run on that thread's dispatcher; when called from the constructor, that is the
            // thread that created the view model.
            var currentDispatcher = Dispatcher.CurrentDispatcher;

            // Runs on the captured dispatcher, so subscribers can change their
            // ObservableCollection from the thread that owns it.
            void ApplyChangestoGrid()
            {
                UpdateLicenseGrids?.Invoke(licensedFeatures);
                StatusBarVisible = Visibility.Hidden;
            };

            try
            {
                Task.Factory.StartNew(() =>
                {
                    licensedFeatures = _dataService.LoadActivatedFeatures();
                    // Null means there is nothing to show: the status is hidden and no grid update
                    // is raised.
                    if (licensedFeatures == null)
                    {
                        StatusBarVisible = Visibility.Hidden;
                        return;
                    }

                    // Invoke blocks the background task until the grid update has finished on the
                    // dispatcher thread.
                    currentDispatcher.Invoke(ApplyChangestoGrid);
                });
            }
            catch(Exception e)
            {
                ExceptionHandler.Handle(e);
            }
        }


        /// <summary>
        /// Handles activation requests: it sends the code and quantity to the data service, and on
        /// a non-null result refreshes the grids and then shows a confirmation dialog.
        /// </summary>
        private void ActivateLicense(string activationcode, int qty)
        {
            StatusBarVisible = Visibility.Visible;
            List<LicensedFeatureViewModel> result = null;
            var currentDispatcher = Dispatcher.CurrentDispatcher;

            // The grids are updated before the dialog opens, so the new rows are already visible
            // behind the message.
            void AddedLicense()
            {
                UpdateLicenseGrids?.Invoke(result);
                StatusBarVisible = Visibility.Hidden;
                MessageBox.Show("Successfully activated the license. View details for more information.",StringResources.LicenseManager_Dialogs_Caption, MessageBoxButton.OK,MessageBoxImage.Asterisk);
            };

            Task.Factory.StartNew(() =>
            {

                result = _dataService.ActivateLicense(activationcode, qty);
                // A null result skips both the grid refresh and the success dialog.
                if (result == null)
                {
                    StatusBarVisible = Visibility.Hidden;
                    return;
                }
              
                currentDispatcher.Invoke(AddedLicense);
            });
        }

        /// <summary>
        /// Handles single deactivation requests, which can come from either the deactivation
        /// control or the grid; the aid string is passed to the data service unchanged.
        /// </summary>
        private void DeactivateLicense(string aid)
        {
            StatusBarVisible = Visibility.Visible;
            List<LicensedFeatureViewModel> result = null;
            var currentDispatcher = Dispatcher.CurrentDispatcher;

            // Applies the list returned after deactivation and confirms it to the user.
            void AddedLicense()
            {
                UpdateLicenseGrids?.Invoke(result);
                StatusBarVisible = Visibility.Hidden;
                MessageBox.Show("Deactivated the license.", StringResources.LicenseManager_Dialogs_Caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            };

            try
            {
                Task.Factory.StartNew(() =>
                {

                    result = _dataService.DeactivateLicense(aid);
                    if (result == null)
                    {
                        StatusBarVisible = Visibility.Hidden;
                        return;
                    }

                    currentDispatcher.Invoke(AddedLicense);
                });
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
            }
        }

        /// <summary>
        /// Same flow as DeactivateLicense, except that the whole list of aids goes to the data
        /// service in one call and the confirmation is plural.
        /// </summary>
        private void DeactivateMultipleLicense(List<string> aids)
        {
            StatusBarVisible = Visibility.Visible;
            List<LicensedFeatureViewModel> result = null;
            var currentDispatcher = Dispatcher.CurrentDispatcher;

            void AddedLicense()
            {
                UpdateLicenseGrids?.Invoke(result);
                StatusBarVisible = Visibility.Hidden;
                MessageBox.Show("Deactivated the licenses.", StringResources.LicenseManager_Dialogs_Caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            };

            try
            {
                Task.Factory.StartNew(() =>
                {

                    result = _dataService.DeactivateMultipleLicenses(aids);
                    if (result == null)
                    {
                        StatusBarVisible = Visibility.Hidden;
                        return;
                    }

                    currentDispatcher.Invoke(AddedLicense);
                });
            }
            catch (Exception e)
            {
                ExceptionHandler.Handle(e);
            }
        }

        #region Commands

        /// <summary>
        /// Each read of this property builds a new Command; executing it toggles the flyout.
        /// </summary>
        public ICommand ShowDetails => new Command(UpdateFlyOutState, CanUpdateArtistNameExecute);

        /// <summary>
        /// Flips the flyout state, and through that setter the height also switches between 500 and
        /// 250.
        /// </summary>
        private void UpdateFlyOutState(object parameter)
        {
            if (ShowGriViewFlyOut)
            {
                ShowGriViewFlyOut = false;
                return;
            }
            ShowGriViewFlyOut = true;
        }

        private bool CanUpdateArtistNameExecute(object parameter)
        {
            return true;
        }

        public ICommand DeactivateGotFocusCommand => new Command(DeactivateGotFocus, null);

        /// <summary>
        /// Collapses the height to 250 only while the flyout is closed; with the flyout open, 500
        /// stays.
        /// </summary>
        private void ActivateGotFocus(object parameter)
        {
            if (!_showGriViewFlyOut)
            {
                ActualHeight = MIN_HEIGHT;
            }
        }

        public ICommand ActivateGotFocusCommand => new Command(ActivateGotFocus, null);

        public ICommand LicensingManagerLoadedCommand => new Command(LicensingManagerLoaded, null);

        /// <summary>
        /// Has no body, so the loaded command bound to it has no effect.
        /// </summary>
        private void LicensingManagerLoaded(object parameter)
        {

        }

        /// <summary>
        /// Closing the flyout first sets the height to 250 through its setter if it was open, then
        /// the next line sets 500, so the final height is always 500.
        /// </summary>
        private void DeactivateGotFocus(object parameter)
        {
            ShowGriViewFlyOut = false;
            ActualHeight = MAX_HEIGHT;
        }
        #endregion
    }
}
