/*
 * Holds the license list shown in a grid and turns grid actions into requests. AllLicenses is
 * refilled whenever the dashboard raises its static UpdateLicenseGrids event. Deactivating one or
 * several licenses is forwarded through static events that the dashboard handles. Deleting calls
 * the data service directly and removes the row locally. On first load, the grid's default
 * collection view is grouped by FeatureName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Garletor.Common.Licensing.NetworkLicenseServer.DataAccess;
using System.Windows.Data;
using System.Windows.Input;
using Command = Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common.Command;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel
{
    class LicenseGridViewModel : ViewModelBase
    {
        private readonly LicenseRepository _licenseRepository;
        /// <summary>
        /// The same instance is cleared and refilled rather than replaced, so bindings keep
        /// tracking it.
        /// </summary>
        private ObservableCollection<LicensedFeatureViewModel> _allLicenses = new ObservableCollection<LicensedFeatureViewModel>();
        private ICommand _deleteCommand;
        private CollectionView _collectionView;
        private IDataService _dataService;

        /// <summary>
        /// Static and raised with a license AID; DashboardViewModel subscribes and performs the
        /// deactivation.
        /// </summary>
        public static event Action<string> DeactivateLicense;
        public static event Action<List<string>> DeactivateMultipleLicenses;

        public ObservableCollection<LicensedFeatureViewModel> AllLicenses
        {
            get { return _allLicenses; }
            set { _allLicenses = value; }
        }

        /* Constructor for Licence Grid View */
        public LicenseGridViewModel()
        {
            _licenseRepository = new LicenseRepository();
            _dataService = new DataService();

            // A static subscription, so this grid is refreshed by every load, activation or
            // deactivation that any dashboard completes.
            DashboardViewModel.UpdateLicenseGrids += UpdateGridView;
        }

        /// <summary>
        /// Clears the list and then adds items one at a time, and each add raises its own
        /// collection-change notification.
        /// </summary>
        public void UpdateGridView(List<LicensedFeatureViewModel> features)
        {
            AllLicenses.Clear();
            foreach (var item in features)
            {
                this.AllLicenses.Add(item);
            }
        }

        protected override void OnDispose()
        {
            AllLicenses.Clear();
        }
        #region Properties

        /// <summary>
        /// Returns one instance of the 'DeleteCommand'
        /// </summary>
        public ICommand DeleteCommand
        {
            // Creates the command on first use and returns that same instance afterwards.
            get
            {
                if(_deleteCommand == null)
                _deleteCommand = new Command(ExecuteDeletion, CanExecuteDeletion);

                return _deleteCommand;
            }
        }

        #endregion

        #region Commands
        private void ExecuteDeletion(object parameter)
        {
            // A parameter of another type becomes null; IndexOf then returns -1 and nothing is
            // deleted.
            LicensedFeatureViewModel featureRecordToDelete = parameter as LicensedFeatureViewModel;
            int index = AllLicenses.IndexOf(featureRecordToDelete);

            if (index > -1 && index < AllLicenses.Count)
            {
                // Shows the AID before removal; the dialog's result is not inspected, so deletion
                // proceeds either way.
                MessageBox.Show($"Delete license with code {featureRecordToDelete.AID}");
                // A null LicenseVersion is sent as an empty string.
                _dataService.RemoveFeature(featureRecordToDelete.FeatureName, featureRecordToDelete.LicenseVersion ?? string.Empty, featureRecordToDelete.AID);
                // Removes the row locally after the service call, with no reload of the list.
                AllLicenses.RemoveAt(index);
            }
        }

        private bool CanExecuteDeletion(object parameter)
        {
            return true;
        }

        private bool CanExecuteDeactivation(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Copies the text only when the argument is a TextBox.
        /// </summary>
        public void CopyTextBoxToClipBoard(object args)
        {
            if (args != null && args is TextBox)
            {
                Clipboard.SetDataObject((args as TextBox).Text);
            }
        }

        private void DeactivateLicenseByAID(object args)
        {
            // Forwards the argument's string form as the AID; ValidateLicense decides whether the
            // command can run.
            DeactivateLicense?.Invoke(args.ToString());
        }

        private void DeactivateLicenses(object args)
        {
            // OfType skips items that are not LicensedFeatureViewModel, so a selection of two
            // feature rows and one other item yields two AIDs.
            List<string> aids = (args as IEnumerable).OfType<LicensedFeatureViewModel>().Select(item => item.AID).ToList();
            DeactivateMultipleLicenses.Invoke(aids);
        }

        public ICommand CopyTextBoxTextCommand => new Command(CopyTextBoxToClipBoard, null);

        public ICommand DeactivateLicenseCommand => new Command(DeactivateLicenseByAID, ValidateLicense);

        public ICommand DeactivateMultipleLicensesCommand => new Command(DeactivateLicenses, ValidateLicenses);

        public ICommand GridLoaded => new Command(LoadGrid, null);

        #endregion

        /// <summary>
        /// Accepts a non-empty IList, or any other value whose string form parses as a Guid; null
        /// is rejected.
        /// </summary>
        private bool ValidateLicense(object args)
        {

            if (args == null) return false;
            if (args is IList) return (args as IList).Count > 0;

            string value = args.ToString();
            return !string.IsNullOrWhiteSpace(value) && Guid.TryParse(value, out var result);
        }

        private bool ValidateLicenses(object args)
        {

            if (args == null) return false;
            // Only a non-empty IList enables multiple deactivation.
            return args is IList && (args as IList).Count > 0;
        }

        private void LoadGrid(object args)
        {
            // Grouping is set up once: the method returns for non-DataGrid arguments and after the
            // view has already been captured.
            if (!(args is DataGrid) || _collectionView != null) return;
            // Grouping goes onto the default view of the grid's ItemsSource, so other controls
            // bound to that same source see the same grouping.
            _collectionView = (CollectionView)CollectionViewSource.GetDefaultView((args as DataGrid).ItemsSource);

            // group by FeatureName
            if (!_collectionView.CanGroup) return;
            var groupDescription = new PropertyGroupDescription("FeatureName");
            _collectionView.GroupDescriptions.Add(groupDescription);
        }
    }
}
