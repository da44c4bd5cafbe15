/*
 * Drives a WPF wizard window as its own DataContext and turns button commands and window events
 * into cancellable Next, Back, Cancel, Finish and Closing notifications, plus Help, for the code
 * that runs the wizard. A handler vetoes an action by setting Cancel on the CancelEventArgs it
 * receives, and Finish, Cancel and Closing check that flag before the window closes. The private
 * _result flag is shared by Close, the Finish command and the Closing handler. ShowDialog reads
 * that flag after the modal loop ends to choose between Ok and Cancel. Bindable properties go
 * through the base class Get/Set so bound controls update, and the Next-enabled setter makes WPF
 * re-query the command.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.UI.Wizard;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Garletor.Platform.UI.ViewModel
{
    internal class WPFWizardFormViewModel<TWizardData> : ViewModelBase, IWizardForm<TWizardData>, IDisposable
        where TWizardData : IWizardData
    {
        /// <summary>
        /// The window this view model binds to; every show, close, page load and interop call goes
        /// through it.
        /// </summary>
        private readonly WPFWizardWindow _window;

        /// <summary>
        /// True only when the wizard should report Ok. Close(Ok) and a Finish that no handler
        /// vetoes set it, and a vetoed Closing clears it.
        /// </summary>
        private bool _result;

        /// <summary>
        /// Raw suffix for Id; the getter adds the fixed prefix.
        /// </summary>
        private string _id;

        /// <summary>
        /// Cache for the aggregator, filled the first time EventAggregator is read.
        /// </summary>
        private IEventAggregator _eventAggregator;

        #region Constructor

        /// <summary>
        /// Becomes the window's DataContext so XAML bindings reach these properties and commands,
        /// and hooks Closing and Closed before any command can close the window. Next, Back, Cancel
        /// and Finish each pair their Execute handler with a CanExecute check on the matching
        /// ...ButtonEnabled property. Help and the two shortcut commands are created without such a
        /// check.
        /// </summary>
        public WPFWizardFormViewModel(WPFWizardWindow window)
        {
            _window = window;

            _window.DataContext = this;
            _window.Closed += _window_Closed;
            _window.Closing += _window_Closing;

            NextCommand = new DelegateCommand(Execute_NextCommand, CanExecute_NextCommand);
            BackCommand = new DelegateCommand(Execute_BackCommand, CanExecute_BackCommand);
            CancelCommand = new DelegateCommand(Execute_CancelCommand, CanExecute_CancelCommand);
            FinishCommand = new DelegateCommand(Execute_FinishCommand, CanExecute_FinishCommand);
            HelpCommand = new DelegateCommand(Execute_HelpCommand);
            AltAKeyShortcutCommand = new DelegateCommand(Execute_AltAKeyShortcutCommand);
            AltUKeyShortcutCommand = new DelegateCommand(Execute_AltUKeyShortcutCommand);
        }

        /// <summary>
        /// Adds a progress header and keeps its item sizes in step with the window width. With this
        /// constructor IsProgressBarVisible is true and IsTitleHeaderVisible is false.
        /// </summary>
        public WPFWizardFormViewModel(WPFWizardWindow window, IProgressHeader progressHeader)
            : this(window)
        {
            ProgressHeaderViewModel = progressHeader;

            _window.SizeChanged += Window_SizeChanged;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Window has resized, recalculate progress for progress header items
            ProgressHeaderViewModel?.CalculateProgressHeaderItemsSize(_window.ActualWidth);
        }

        #endregion

        #region Events

        public event CancelEventHandler Next;
        public event CancelEventHandler Back;
        public event CancelEventHandler Cancel;
        public event CancelEventHandler Finish;
        public event CancelEventHandler Closing;
        public event EventHandler Closed;
        public event EventHandler Help;

        #endregion

        #region Commands

        public DelegateCommand HelpCommand { get; set; }
        public DelegateCommand NextCommand { get; set; }
        public DelegateCommand FinishCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand AltAKeyShortcutCommand { get; set; }
        public DelegateCommand AltUKeyShortcutCommand { get; set; }

        #endregion

        #region Properties

        public string Id
        {
            // For example, after Id = "Import" this returns "Wizard_Window_Import".
            get { return "Wizard_Window_" + _id; }
            set { _id = value; }
        }

        public string Title
        {
            get
            {
                return Get(() => Title);
            }
            set
            {
                Set(() => Title, value);
            }
        }

        public Icon TitleIcon
        {
            get
            {
                return Get(() => TitleIcon);
            }
            set
            {
                Set(() => TitleIcon, value);
            }
        }

        public string PageTitle
        {
            get
            {
                return Get(() => PageTitle);
            }
            set
            {
                Set(() => PageTitle, value);
            }
        }

        public string PageSubTitle
        {
            get
            {
                return Get(() => PageSubTitle);
            }
            set
            {
                Set(() => PageSubTitle, value);
            }
        }

        public Icon PageIcon
        {
            get
            {
                return Get(() => PageIcon);
            }
            set
            {
                Set(() => PageIcon, value);
            }
        }

        public bool ShowHeader
        {
            get
            {
                return Get(() => ShowHeader);
            }
            set
            {
                Set(() => ShowHeader, value);
            }
        }

        /// <summary>
        /// Recomputed when ShowHeader changes. The progress header is fixed at construction, so
        /// only ShowHeader can change the result: ShowHeader true with no progress header gives
        /// true.
        /// </summary>
        [Garletor.Desktop.Platform.MVVM.ViewModelBase.DependsUpon("ShowHeader")]
        public bool IsTitleHeaderVisible => ShowHeader && ProgressHeaderViewModel == null;

        public bool IsProgressBarVisible => ProgressHeaderViewModel != null;

        public bool NextButtonEnabled
        {
            get
            {
                return Get(() => NextButtonEnabled);
            }
            set
            {
                Set(() => NextButtonEnabled, value);
                // Makes WPF run CanExecute_NextCommand again, so the bound button enables or
                // disables at once.
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        public bool CancelButtonEnabled
        {
            get
            {
                return Get(() => CancelButtonEnabled);
            }
            set
            {
                Set(() => CancelButtonEnabled, value);
                (CancelCommand as DelegateCommand<object>)?.RaiseCanExecuteChanged();
            }
        }

        public bool BackButtonEnabled
        {
            get
            {
                return Get(() => BackButtonEnabled);
            }
            set
            {
                Set(() => BackButtonEnabled, value);
                (BackCommand as DelegateCommand<object>)?.RaiseCanExecuteChanged();
            }
        }

        public bool FinishButtonEnabled
        {
            get
            {
                return Get(() => FinishButtonEnabled);
            }
            set
            {
                Set(() => FinishButtonEnabled, value);
                (FinishCommand as DelegateCommand<object>)?.RaiseCanExecuteChanged();
            }
        }

        public string FinishButtonText
        {
            get
            {
                return Get(() => FinishButtonText);
            }
            set
            {
                Set(() => FinishButtonText, value);
            }
        }

        /// <summary>
        /// Plain auto-property, so setting it raises no change notification.
        /// </summary>
        public WizardAcceptButton DefaultButton { get; set; }

        public IWin32Window NativeWindow
        {
            get
            {
                // Each read builds a new NativeWindow that wraps the WPF window's Win32 handle, so
                // WinForms code can use the wizard as an owner.
                var window = new NativeWindow();
                window.AssignHandle(new WindowInteropHelper(_window).Handle);

                return window;
            }
        }

        public WizardWindowState WizardWindowState
        {
            get
            {
                // Maps the WPF state to the wizard enum through the ConvertTo extension; the
                // setter maps it back the same way.
                return _window.WindowState.ConvertTo<WizardWindowState>();
            }
            set
            {
                _window.WindowState = value.ConvertTo<WindowState>();
            }
        }

        public bool IsVisible => _window.IsVisible;

        public bool IsNextButtonFocused
        {
            get
            {
                return Get(() => IsNextButtonFocused);
            }
            set
            {
                Set(() => IsNextButtonFocused, value);
            }
        }

        public bool IsFinishButtonFocused
        {
            get
            {
                return Get(() => IsFinishButtonFocused);
            }
            set
            {
                Set(() => IsFinishButtonFocused, value);
            }
        }

        public IProgressHeader ProgressHeaderViewModel { get; }

        /// <summary>
        /// Resolved from the global service context on first access and cached after that.
        /// </summary>
        public IEventAggregator EventAggregator => _eventAggregator ?? (_eventAggregator = GlobalServices.Context.GetService<IEventAggregator>());

        #endregion

        #region Public Methods

        public void Dispose()
        {
        }

        public void ReloadCurrentPage(IWizardPageReference<TWizardData> wizardPageReference)
        {
            // Swaps in the control of the referenced page while the window stays open.
            _window.LoadPage(wizardPageReference.WizardPage.GetControl());
        }

        public void Close(WizardDialogResult result)
        {
            // Set before Close so ShowDialog sees it. If a Closing handler vetoes, this is cleared
            // and the window stays open.
            _result = result == WizardDialogResult.Ok;
            _window.Close();
        }

        private void CloseWindow()
        {
            // Detaches the size and closing handlers once a close is going ahead; Closed is
            // detached separately in _window_Closed.
            _window.SizeChanged -= Window_SizeChanged;
            _window.Closing -= _window_Closing;
        }

        public WizardDialogResult ShowDialog(IWin32Window owner)
        {
            // Without an owner the window is shown unowned and its startup location is left
            // unchanged.
            if (owner != null)
            {
                SetWindowOwner(owner.Handle, _window);
            }

            _window.ShowDialog();

            // Only a Finish or Close(Ok) that no handler vetoed leaves _result set. Closing by
            // Cancel or the title bar returns Cancel.
            if (_result)
                return WizardDialogResult.Ok;
            else
                return WizardDialogResult.Cancel;
        }

        public void Show(IWin32Window owner)
        {
            // Modeless show that returns at once; the result flag is not read here.
            SetWindowOwner(owner.Handle, _window);

            _window.Show();
        }

        public  void SetWindowOwner(IntPtr handle, Window window)
        {
            // Lets keyboard input reach the WPF window while a WinForms message loop is running.
            ElementHost.EnableModelessKeyboardInterop(window);
            // The helper is used only to set the native owner handle, which gives CenterOwner a
            // window to centre on.
            var interop = new WindowInteropHelper(window) { Owner = handle };
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        #endregion

        #region Command Handler

        public void Execute_NextCommand()
        {
            // The Cancel flag a handler sets on these arguments is not checked afterwards.
            Next?.Invoke(this, new CancelEventArgs());
        }

        public bool CanExecute_NextCommand()
        {
            // Each re-query while Next is enabled also sets IsNextButtonFocused, which raises its
            // change notification.
            if (NextButtonEnabled)
            {
                IsNextButtonFocused = true;
            }

            return NextButtonEnabled;
        }

        public void Execute_BackCommand()
        {
            Back?.Invoke(this, new CancelEventArgs());
        }

        public bool CanExecute_BackCommand()
        {
            return BackButtonEnabled;
        }

        public void Execute_FinishCommand()
        {
            // With no Finish subscriber, the command does nothing and the window stays open.
            if (Finish != null)
            {
                var cancelEventArgs = new CancelEventArgs(false);
                Finish(this, cancelEventArgs);

                // _result is read by ShowDialog only after the modal loop returns; it is set before
                // Close, and a vetoed close resets it.
                if (cancelEventArgs.Cancel.Equals(false))
                {
                    _result = true;
                    _window.Close();
                }
            }
        }

        public bool CanExecute_FinishCommand()
        {
            if (FinishButtonEnabled)
            {
                // Applies the finish button style from the window's resources every time this
                // check runs while Finish is enabled.
                _window.FinishButton.Style = (Style)_window.FinishButton.FindResource("GarletorWizardStyleFinishButton");

                IsFinishButtonFocused = true;
            }

            return FinishButtonEnabled;
        }

        public void Execute_CancelCommand()
        {
            // Same pattern as Finish: with no subscriber the window is not closed. A Cancel that
            // no handler vetoes closes the window without touching _result.
            if (Cancel != null)
            {
                var cancelEventArgs = new CancelEventArgs(false);
                Cancel(this, cancelEventArgs);

                if (!cancelEventArgs.Cancel)
                {
                    _window.Close();
                }
            }
        }

        public bool CanExecute_CancelCommand()
        {
            return CancelButtonEnabled;
        }

        public void Execute_HelpCommand()
        {
            Help?.Invoke(this, EventArgs.Empty);
        }

        public void Execute_AltAKeyShortcutCommand()
        {
            // Published through the lazily resolved aggregator; what happens next depends on its
            // subscribers.
            EventAggregator.Publish(new FocusAddFilesEvent());
        }

        private void Execute_AltUKeyShortcutCommand()
        {
            EventAggregator.Publish(new AltUKeyShortcutPressed());
        }

        #endregion

        #region Closing And Closed

        private void _window_Closing(object sender, CancelEventArgs e)
        {
            // With no Closing subscriber the close goes ahead and CloseWindow is not run.
            if (Closing != null)
            {
                var cancelEventArgs = new CancelEventArgs(false);
                Closing(this, cancelEventArgs);

                if (!cancelEventArgs.Cancel)
                {
                    CloseWindow();
                }
                else
                {
                    // A vetoed close also drops any Ok set by Finish or Close(Ok). A later close
                    // by another route then reports Cancel.
                    _result = false;
                    e.Cancel = true;
                }
            }
        }

        private void _window_Closed(object sender, EventArgs e)
        {
            // Unsubscribes first so this handler runs only once for the window.
            _window.Closed -= _window_Closed;

            Closed?.Invoke(this, EventArgs.Empty);

            // After the wizard is gone, activates the host application's active window if there is
            // one.
            if (StudioPlatform.Studio?.ActiveWindow != null)
            {
                StudioPlatform.Studio.ActiveWindow.Activate();
            }
        }
        #endregion
    }
}
