/*
 * Drives a multi-page wizard window by keeping an index into Pages and moving it forward, back or
 * to a page picked in the progress header. After every move or page state change it recomputes the
 * Back, Next, Finish and Cancel states. Moving forward first asks the current page to submit. Next
 * never lands on job pages; they are reached when Finish has submitted the remaining available
 * pages, and each one is started as soon as it is shown. Pages must be assigned before
 * InitializeNavigation, which subscribes to every page and shows the first available one; Dispose
 * unsubscribes and cleans the pages up.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework.Extensions;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class WizardWindowViewModel : ViewModelBase, IWizardWindowViewModel, IDisposable
    {
        private readonly IHelpService _helpService;
        private readonly IWizardTelemetryTracker _wizardTelemetryTracker;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        /// <summary>
        /// Index into Pages of the shown page; -1 means nothing is shown yet, which makes
        /// CurrentPage null and makes every forward search start at index 0.
        /// </summary>
        private int _currentPageIndex;
        private IWizardBackendService _wizardService;
        private IWizardWindow _wizardWindow;
        /// <summary>
        /// Set only on the successful finish path in ExecuteFinishAsync, and passed on by
        /// NotifyClosed so WindowClosed listeners can tell a finish from any other close.
        /// </summary>
        private bool _isFinished;

        public WizardWindowViewModel(IHelpService helpService,
            IWizardTelemetryTracker wizardTelemetryTracker,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService)
        {
            _helpService = helpService;
            _wizardTelemetryTracker = wizardTelemetryTracker;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;

            _currentPageIndex = -1;
            // The async work runs inside a void-returning command, so ExecuteNextAsync,
            // ExecuteSelectPageAsync and ExecuteFinishAsync each catch their own exceptions and
            // hand them to the exception handling service.
            CommandNext = new RelayCommand(
                async () => await ExecuteNextAsync()
            );
            CommandBack = new RelayCommand(ExecuteBack);
            CommandSelectPage = new DelegateCommand<IProgressHeaderItem>(
                async phi => await ExecuteSelectPageAsync(phi)
            );
            CommandHelp = new RelayCommand(ExecuteHelp);
            CommandFinish = new RelayCommand(
                async () => await ExecuteFinishAsync()
            );
            CommandCancel = new RelayCommand(ExecuteCancel);

            FinishButtonText = StringResources.Finish;
        }

        public event EventHandler<WizardUiClosedEventArgs> WindowClosed;

        public bool CanBack
        {
            get => Get(() => CanBack);
            set => Set(() => CanBack, value);
        }

        public bool CanNext
        {
            get => Get(() => CanNext);
            set => Set(() => CanNext, value);
        }

        public bool CanFinish
        {
            get => Get(() => CanFinish);
            set => Set(() => CanFinish, value);
        }

        public bool CanCancel
        {
            get => Get(() => CanCancel);
            set => Set(() => CanCancel, value);
        }
        public string FinishButtonText
        {
            get => Get(() => FinishButtonText);
            set => Set(() => FinishButtonText, value);
        }

        public ObservableCollection<IWizardPageVM> Pages
        {
            get => Get(() => Pages);
            set => Set(() => Pages, value);
        }

        public WizardHeaderType HeaderType
        {
            get => Get(() => HeaderType);
            set => Set(() => HeaderType, value);
        }

        public WizardProgressHeaderViewModel ProgressHeaderViewModel { get; set; }

        public string WizardTitle
        { 
            get => Get(() => WizardTitle);
            set => Set(() => WizardTitle, value);
        }

        /// <summary>
        /// Derived from the index, so it has no setter of its own; SetCurrentPage raises its change
        /// notification after moving the index.
        /// </summary>
        public IWizardPageVM CurrentPage => (_currentPageIndex < 0 ? null : Pages[_currentPageIndex]);

        public bool IsNextButtonFocused
        {
            get => Get(() => IsNextButtonFocused);
            set => Set(() => IsNextButtonFocused, value);
        }
        public bool IsFinishButtonFocused
        {
            get => Get(() => IsFinishButtonFocused);
            set => Set(() => IsFinishButtonFocused, value);
        }

        public string Id 
        { 
            get => Get(() => Id);
            set => Set(() => Id, value);
        }

        /// <summary>
        /// True only while the shown page is a job page whose job is running; it is computed on
        /// each read and raises no change notification here.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return CurrentPage is IWizardPageJobViewModel jobVm && jobVm.IsRunning;
            }
        }

        #region Commands
        public ICommand CommandBack { get; }

        public ICommand CommandCancel { get; }

        public ICommand CommandNext { get; }

        public ICommand CommandSelectPage { get; }

        public ICommand CommandFinish { get; }

        public ICommand CommandHelp { get; }

        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Must be called AFTER <see cref="ProgressHeaderViewModel"/> was constructed.
        /// </summary>
        public void InitializeNavigation()
        {
            // Every page is heard, so a page that changes its availability while another is shown
            // refreshes the buttons and its progress header item.
            foreach (IWizardPageVM page in Pages)
            {
                page.StateChanged += Page_StateChanged;
            }

            // The predicate accepts every page, so unlike Next this can make a job page the first
            // page shown, and SetCurrentPage will start its job.
            int requestedIndex = GetNextAvailablePageIndexWhere(p => true);
            if (requestedIndex != -1)
            {
                SetCurrentPage(requestedIndex);
                return;
            }

            // Reached only when no page is available: with CurrentPage null, Next is disabled,
            // while Finish is enabled because every unavailable page passes CanWizardFinish.
            UpdateNavigationButtons();
        }

        public void SetBackendService(IWizardBackendService wizardBackendService)
        {
            _wizardService = wizardBackendService;
        }

        public void SendTelemetry()
        {
            _wizardTelemetryTracker.TracKWizardTitle(WizardTitle);
            _wizardTelemetryTracker.PushTelemetryPoints();
        }

        public void SetWindow(IWizardWindow wizardWindow)
        {
            _wizardWindow = wizardWindow;
        }

        public void NotifyClosed()
        {
            OnClosed(_isFinished);
        }

        /// <summary>
        /// The disposing flag is not checked; each call drops the window, detaches the StateChanged
        /// handler, clears the WPF owner of owner-aware pages and calls Cleanup on every page.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _wizardWindow = null;

            foreach (IWizardPageVM wizardPageVm in Pages)
            {
                wizardPageVm.StateChanged -= Page_StateChanged;
                (wizardPageVm as IWpfOwnerAware)?.SetWpfOwner(null);
                wizardPageVm.Cleanup();
            }
        }

        protected void OnClosed(bool isFinished)
        {
            WindowClosed?.Invoke(this, new WizardUiClosedEventArgs {IsFinished = isFinished});
        }

        /// <summary>
        /// Finish focus wins over Next when both are enabled, and on a job page the Finish button
        /// is relabelled with the close text.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            CanBack = CanExecuteBack();
            CanNext = CanExecuteNext();
            CanFinish = CanExecuteFinish();
            CanCancel = CanExecuteCancel();

            IsFinishButtonFocused = CanFinish;
            IsNextButtonFocused = (CanNext && !CanFinish);

            FinishButtonText =  CurrentPage is IWizardPageJobViewModel ? StringResources.ButtonPanel_CloseButton : StringResources.Finish;
        }

        /// <summary>
        /// On a job page Back is offered only after the job failed or was cancelled; elsewhere it
        /// needs an earlier available page, job pages included.
        /// </summary>
        private bool CanExecuteBack()
        {
            if (CurrentPage is IWizardPageJobViewModel jobVm)
            {
                return jobVm.IsFailedOrCancelled;
            }

            int requestedIndex = GetPreviousAvailablePageIndex();

            return requestedIndex >= 0;
        }

        /// <summary>
        /// Cancel stays enabled everywhere except on a job page whose job succeeded.
        /// </summary>
        private bool CanExecuteCancel()
        {
            return !(CurrentPage is IWizardPageJobViewModel jobVm) || !jobVm.IsSuccessful;
        }

        /// <summary>
        /// The current page must allow finishing, and every later page must pass CanWizardFinish.
        /// Example: with A shown and B after it available, required and unvisited, this returns
        /// false; once B has been visited it returns true.
        /// </summary>
        private bool CanExecuteFinish()
        {
            if (CurrentPage != null && !CurrentPage.CanFinish)
            {
                return false;
            }

            for (int ind = _currentPageIndex + 1; ind < Pages.Count; ind++)
            {
                IWizardPageVM wizardPageVm = Pages[ind];
                if (!CanWizardFinish(ind, wizardPageVm))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A later page blocks Finish only when it is available, required, not a job page and not
        /// marked visited in the progress header; without a header every such page blocks.
        /// </summary>
        private bool CanWizardFinish(int pageIndex, IWizardPageVM page)
        {
            if (!page.IsAvailable)
            {
                return true;
            }

            if (!page.IsRequired)
            {
                return true;
            }

            if (page is IWizardPageJobViewModel)
            {
                return true;
            }

            return (ProgressHeaderViewModel?.ProgressHeaderItems[pageIndex].IsVisited ?? false);
        }

        /// <summary>
        /// The search starts after the current index, so any hit is greater and -1 is not. Example:
        /// on page 2 with page 4 the next available non-job page, this is true; with only job pages
        /// left it returns -1 and Next is disabled.
        /// </summary>
        private bool CanExecuteNext()
        {
            int requestedIndex = GetNextAvailablePageIndex();

            return (requestedIndex > _currentPageIndex);
        }

        /// <summary>
        /// The page may veto leaving through OnBack. A job page's job is cleared before leaving,
        /// and showing that page again calls StartJob again through SetCurrentPage.
        /// </summary>
        private void ExecuteBack()
        {
            bool success = CurrentPage.OnBack();
            if (!success)
            {
                return;
            }

            (CurrentPage as IWizardPageJobViewModel)?.ClearJob();

            // With no earlier available page this is -1, and SetCurrentPage then only stores the
            // header validity and stays on the same page.
            int newIndex = GetPreviousAvailablePageIndex();
            SetCurrentPage(newIndex);
        }

        private async Task ExecuteSelectPageAsync(IProgressHeaderItem item)
        {
            try
            {
                if (ProgressHeaderViewModel == null)
                {
                    return;
                }

                // Header items are matched to pages by position, so ProgressHeaderItems must run
                // parallel to Pages. An unknown item gives -1, which passes the jump check and
                // leads to SetCurrentPage(-1), a move that does nothing.
                int newIndex = ProgressHeaderViewModel.ProgressHeaderItems.IndexOf(item);

                if (newIndex == _currentPageIndex)
                {
                    return;
                }

                bool validSelection = await CanJumpToNewPageAsync(_currentPageIndex, newIndex);
                if (!validSelection)
                {
                    return;
                }

                // Backward moves never submit. A forward jump of two or more pages was already
                // submitted by CanJumpToNewPageAsync, so the current page is submitted a second
                // time here.
                bool stepForward = (newIndex > _currentPageIndex);
                if (!stepForward || await CurrentPage.SubmitFullAsync())
                {
                    SetCurrentPage(newIndex);
                }
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
            }
        }

        /// <summary>
        /// Only forward jumps over at least one page are checked. Example: from 0 to 3, pages 1 and
        /// 2 are examined, and each that is available and required must be valid and, with a
        /// header, visited. Its header validity is updated as a side effect, the first failing page
        /// shows a message naming it and the target, and any exception also yields false.
        /// </summary>
        private async Task<bool> CanJumpToNewPageAsync(int currentPageIndex, int newIndex)
        {
            try
            {
                if (newIndex - currentPageIndex > 1)
                {
                    for (int pgNo = currentPageIndex + 1; pgNo < newIndex; pgNo++)
                    {
                        if (Pages[pgNo].IsAvailable && Pages[pgNo].IsRequired)
                        {
                            bool isPageValid = Pages[pgNo].IsValid;

                            if (ProgressHeaderViewModel != null)
                            {
                                ProgressHeaderViewModel.ProgressHeaderItems[pgNo].IsValid = isPageValid;
                                isPageValid = isPageValid && ProgressHeaderViewModel.ProgressHeaderItems[pgNo].IsVisited;
                            }

                            if (!isPageValid)
                            {
                                _messageService.ShowInformation(string.Format(
                                    Garletor.Desktop.Platform.StringResources.Wizard_UnableToNavigateToSelectedPage,
                                    Pages[pgNo].PageTitle, Pages[newIndex].PageTitle)
                                );
                               
                                return false;
                            }
                        }
                    }

                    // Once every skipped page has passed, the jump still needs the current page to
                    // submit successfully.
                    return await CurrentPage.SubmitFullAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
            }

            return false;
        }

        /// <summary>
        /// A running job may refuse to cancel, and the page may refuse through OnCancel; the window
        /// closes only if both agree, but the backend cancel is invoked either way.
        /// </summary>
        private void ExecuteCancel()
        {
            bool canClose = true;
            if (CurrentPage is IWizardPageJobViewModel jobVm)
            {
                canClose = jobVm.CancelJob();
            }

            if (canClose && CurrentPage.OnCancel())
            {
                _wizardTelemetryTracker?.TrackFinishAction("Cancelled");
                _wizardWindow.Cancel();
            }

            _wizardService?.ExecuteCancel();
        }

        /// <summary>
        /// Submits the current page and every later available page in order, stopping at the first
        /// failure. Nothing further happens on failure.
        /// </summary>
        private async Task ExecuteFinishAsync()
        {
            try
            {
                bool success = true;
                
                for (var nextIndex = _currentPageIndex; success && nextIndex < Pages.Count; nextIndex++)
                {
                    IWizardPageVM wizardVm = Pages[nextIndex];

                    if (wizardVm.IsAvailable)
                    {
                        success = await wizardVm.SubmitFullAsync();
                    }
                }

                if (success)
                {
                    // Example: pages A, B and job page J with A shown: A and B are submitted, then
                    // J is shown and its job starts instead of closing. Pressing Finish on J
                    // submits J and finds no job page after index 2, so the wizard closes.
                    int requestedIndex = GetNextAvailableJobPageIndex();

                    if (requestedIndex != -1)
                    {
                        SetCurrentPage(requestedIndex);
                        return;
                    }

                    _wizardService?.ExecuteFinish();
                    _wizardTelemetryTracker.TrackFinishAction("Finished");
                    _isFinished = true;
                    _wizardWindow.Finish();
                }
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
            }
        }

        private void ExecuteHelp()
        {
            _wizardTelemetryTracker.TrackHelpButtonClick(CurrentPage.PageTitle);
            _helpService.ShowContextHelp(CurrentPage.HelpId);
        }

        private async Task ExecuteNextAsync()
        {
            try
            {
                // Next is disabled during the submit. On success SetCurrentPage recomputes it, and
                // on a failed submit it is re-enabled below.
                CanNext = false;
                bool success = await CurrentPage.SubmitFullAsync();

                if (success)
                {
                    int requestedIndex = GetNextAvailablePageIndex();
                    SetCurrentPage(requestedIndex);
                    return;
                }

                CanNext = true;
            }
            catch (Exception ex)
            {
                _exceptionHandlingService.HandleException(ex);
            }
        }

        /// <summary>
        /// The page being left has its validity copied into the header before the switch. The job
        /// starts last, after OnShow, the button update and the telemetry entry, so the job page is
        /// already shown with its own button states when the job runs.
        /// </summary>
        private void SetCurrentPage(int newIndex)
        {
            if (ProgressHeaderViewModel != null && _currentPageIndex != -1)
            {
                ProgressHeaderViewModel.ProgressHeaderItems[_currentPageIndex].IsValid = CurrentPage.IsValid;
            }

            // We could potentially check IsAvailable here, but as long as the GetNextAvailablePageIndex() methods
            // take care of that we don't need to worry about it here.
            if (newIndex != -1)
            {
                // True for a forward move; OnShow receives it so the page knows the direction it
                // was entered from.
                bool newPageBelowCurrentPage = (newIndex > _currentPageIndex);

                _currentPageIndex = newIndex;
                RaisePropertyChanged(nameof(CurrentPage));

                ProgressHeaderViewModel?.UpdateSelection(_currentPageIndex);

                CurrentPage.OnShow(newPageBelowCurrentPage);

                UpdateNavigationButtons();

                _wizardTelemetryTracker.AddToVisitedPages(CurrentPage.PageTitle);

                (CurrentPage as IWizardPageJobViewModel)?.StartJob();
            }
        }

        private int GetNextAvailablePageIndex()
        {
            return GetNextAvailablePageIndexWhere(page => !(page is IWizardPageJobViewModel));
        }

        private int GetNextAvailableJobPageIndex()
        {
            return GetNextAvailablePageIndexWhere(page => page is IWizardPageJobViewModel);
        }

        /// <summary>
        /// Linear search after the current index; returns the first available page accepted by the
        /// predicate, or -1 if there is none.
        /// </summary>
        private int GetNextAvailablePageIndexWhere(Func<IWizardPageVM, bool> extraCondition)
        {
            for (var nextIndex = _currentPageIndex + 1; nextIndex < Pages.Count; ++nextIndex)
            {
                IWizardPageVM wizardVm = Pages[nextIndex];
                if (wizardVm.IsAvailable && extraCondition.Invoke(wizardVm))
                {
                    return nextIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Unlike the forward searches, job pages are not excluded here, so Back can land on an
        /// earlier job page.
        /// </summary>
        private int GetPreviousAvailablePageIndex()
        {
            for (var prevIndex = _currentPageIndex - 1; prevIndex >= 0; --prevIndex)
            {
                IWizardPageVM wizardVm = Pages[prevIndex];
                if (wizardVm.IsAvailable)
                {
                    return prevIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// The sender is cast to a page; only a page found in Pages updates its header
        /// availability, but the buttons are recomputed in every case because a change to any page
        /// can affect Next or Finish.
        /// </summary>
        private void Page_StateChanged(object sender, EventArgs e)
        {
            int index = Pages.IndexOf((IWizardPageVM)sender);
            if (ProgressHeaderViewModel != null && index >= 0)
            {
                ProgressHeaderViewModel.ProgressHeaderItems[index].IsAvailable = Pages[index].IsAvailable;
            }
            UpdateNavigationButtons();
        }
    }
}
