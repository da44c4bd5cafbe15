using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.WPF.Wizard;
using Action = System.Action;
using Color = System.Drawing.Color;
using IWin32Window = System.Windows.Forms.IWin32Window;
using WizardWindowState = Garletor.MultiTerm.Desktop.Platform.Wizard.WizardWindowState;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.ViewModel
{
    /// <summary>
    /// View model behind <see cref="WPFWizardWindow"/>.
    /// Provide all necessary properties for Wizard Form Window.
    /// </summary>
    /// <typeparam name="TWizardData">WizardData</typeparam>
    public class WPFWizardFormViewModel<TWizardData> : ViewModelBase, IWizardForm<TWizardData>, IDisposable where TWizardData : IWizardData
    {
        #region Events

        /// <summary>
        /// Event that is fired after clicking on NextButton.
        /// </summary>
        public event CancelEventHandler Next;

        /// <summary>
        /// Event that is fired after clicking on BackButton.
        /// </summary>
        public event CancelEventHandler Back;

        /// <summary>
        /// Event that is fired after clicking on CancelButton.
        /// </summary>
        public event CancelEventHandler Cancel;

        /// <summary>
        /// Event that is fired after clicking on FinishButton.
        /// </summary>
        public event CancelEventHandler Finish;

        /// <summary>
        /// Event that is fired after clicking on CloseButton.
        /// </summary>
        public event CancelEventHandler Closing;

        /// <summary>
        /// Event that is fired after clicking on CloseButton.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Event that is fired after clicking on HelpButton.
        /// </summary>
        public event EventHandler Help;
        #endregion

        #region Private Properties
        private readonly WPFWizardWindow _window;
        private readonly IProgressHeader _progressHeader;
        /// <summary>
        /// Set by a Finish that is not cancelled or by Close(OK), and reset when Closing vetoes the
        /// close; ShowDialog maps it to OK, otherwise Cancel.
        /// </summary>
        private bool _result;
        #endregion

        #region Public Commands
        public DelegateCommand HelpCommand { get; set; }
        public DelegateCommand NextCommand { get; set; }
        public DelegateCommand FinishCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Hooks the window's Closing and Closed events; Closed unhooks itself and Closing is
        /// removed in CloseWindow once closing is allowed.
        /// </summary>
        public WPFWizardFormViewModel(WPFWizardWindow window)
        {
            _window = window;
            _window.DataContext = this;
            _window.Closed += _window_Closed;
            _window.Closing += _window_Closing;

            //setup commands
            NextCommand = new DelegateCommand(Execute_NextCommand, CanExecute_NextCommand);
            BackCommand = new DelegateCommand(Execute_BackCommand, CanExecute_BackCommand);
            CancelCommand = new DelegateCommand(Execute_CancelCommand, CanExecute_CancelCommand);
            FinishCommand = new DelegateCommand(Execute_FinishCommand, CanExecute_FinishCommand);
            HelpCommand = new DelegateCommand(Execute_HelpCommand);
        }

        /// <summary>
        /// With a progress header, the title header is hidden and the progress header is resized
        /// whenever the window width changes.
        /// </summary>
        public WPFWizardFormViewModel(WPFWizardWindow window, IProgressHeader progressHeader)
            : this(window)
        {
            _progressHeader = progressHeader;
            _window.SizeChanged += Window_SizeChanged;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _progressHeader?.CalculateProgressHeaderItemsSize(_window.ActualWidth);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Wizard form window Title.
        /// </summary>
        public string Title
        {
            get { return Get(() => Title); }
            set { Set(() => Title, value); }
        }

        public System.Drawing.Icon TitleIcon
        {
            get { return Get(() => TitleIcon); }
            set { Set(() => TitleIcon, value); }
        }

        /// <summary>
        /// Wizard page window Title.
        /// </summary>
        public string PageTitle
        {
            get { return Get(() => PageTitle); }
            set { Set(() => PageTitle, value); }
        }

        /// <summary>
        /// Wizard page window SubTitle.
        /// </summary>
        public string PageSubTitle
        {
            get { return Get(() => PageSubTitle); }
            set { Set(() => PageSubTitle, value); }
        }

        public System.Drawing.Icon PageIcon
        {
            get { return Get(() => PageIcon); }
            set { Set(() => PageIcon, value); }
        }

        /// <summary>
        /// The variable that indicates whether the Header page is shown. 
        /// Header is also places where Page Title and Page Subtitle are listed.
        /// </summary>
        public bool ShowHeader
        {
            get { return Get(() => ShowHeader); }
            set { Set(() => ShowHeader, value); }
        }

        /// <summary>
        /// Attribute that indicates whether property is bound and will update control content
        /// when property Call PropertyChanged for ViewModel.
        /// </summary>
        [DependsUpon("ShowHeader")]
        public bool IsTitleHeaderVisible
        {
            get
            {
                // The title header and the progress header are never shown together; the progress
                // header wins.
                return ShowHeader && (ProgressHeaderViewModel == null);
            }
        }

        /// <summary>
        /// Fixed at construction, so it needs no change notification.
        /// </summary>
        public bool IsProgressBarVisible
        {
            get { return (ProgressHeaderViewModel != null); }
        }

        /// <summary>
        /// Flag for enabling/disabling <see cref="WPFWizardWindow"/> Next Button.
        /// </summary>
        public bool NextButtonEnabled
        {
            get { return Get(() => NextButtonEnabled); }
            set
            {
                Set(() => NextButtonEnabled, value);
                // Commands cache CanExecute, so every enabled flag setter must raise
                // CanExecuteChanged, or the button state stays stale.
                NextCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Flag for enabling/disabling <see cref="WPFWizardWindow"/> Cancel Button.
        /// </summary>
        public bool CancelButtonEnabled
        {
            get { return Get(() => CancelButtonEnabled); }
            set
            {
                Set(() => CancelButtonEnabled, value);
                CancelCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Flag for enabling/disabling <see cref="WPFWizardWindow"/> Back Button.
        /// </summary>
        public bool BackButtonEnabled
        {
            get { return Get(() => BackButtonEnabled); }
            set
            {
                Set(() => BackButtonEnabled, value);
                BackCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Flag for enabling/disabling <see cref="WPFWizardWindow"/> Finish Button.
        /// </summary>
        public bool FinishButtonEnabled
        {
            get { return Get(() => FinishButtonEnabled); }
            set
            {
                Set(() => FinishButtonEnabled, value);
                FinishCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Returns the value for the <see cref="WPFWizardWindow"/> Finish Button text.
        /// </summary>
        public string FinishButtonText
        {
            get { return Get(() => FinishButtonText); }
            set { Set(() => FinishButtonText, value); }
        }

        /// <summary>
        /// Returns a value indicating the default <see cref="IWizardAcceptButton"/> found on the <see cref="IWizardForm"/>.
        /// </summary>
        public WizardAcceptButton DefaultButton { get; set; }

        /// <summary>
        /// Returns an <see cref="IWin32Window"/> of the WizardWindow.
        /// </summary>
        public IWin32Window NativeWindow
        {
            get
            {
                // Each read wraps the window handle in a new NativeWindow; the handle is zero
                // until the window has been shown.
                var newNativeWindow = new NativeWindow();
                newNativeWindow.AssignHandle(new WindowInteropHelper(_window).Handle);
                return newNativeWindow;
            }
        }

        /// <summary>
        /// Returns the current state of the <see cref="IWizardForm"/>.
        /// </summary>
        public WizardWindowState WizardWindowState
        {
            // The window states are converted by ConvertTo, so both enums must keep matching
            // members.
            get { return _window.WindowState.ConvertTo<WizardWindowState>(); }
            set { _window.WindowState = value.ConvertTo<WindowState>(); }
        }

        /// <summary>
        /// Returns a value indicating if the <see cref="IWizardForm"/> is visible.
        /// </summary>
        public bool IsVisible
        {
            get { return _window.IsVisible; }
        }

        public bool IsNextButtonFocused
        {
            get { return Get(() => IsNextButtonFocused); }
            set { Set(() => IsNextButtonFocused, value); }
        }

        public bool IsFinishButtonFocused
        {
            get { return Get(() => IsFinishButtonFocused); }
            set { Set(() => IsFinishButtonFocused, value); }
        }

        public IProgressHeader ProgressHeaderViewModel {
            get {
                return _progressHeader;
            }
        }
        #endregion

        #region Public Methods

        public void Dispose()
        {
        }

        /// <summary>
        /// Method that will reload <see cref="IWizardPage"/> on the <see cref="WPFWizardWindow"/>.
        /// </summary>
        /// <param name="wizardPageReference">
        /// Reference to the <see cref="IWizardPage"/>
        /// </param>
        /// <param name="newIstance">
        /// If value is set to True, WizardForm will reload new instance of the wizard page
        /// else it only show it's view.
        /// </param>
        public void ReloadCurrentPage(IWizardPageReference<TWizardData> wizardPageReference, bool newIstance)
        {
            //load the new page view
            _window.LoadPage(wizardPageReference.WizardPage.GetControl());
        }

        /// <summary>
        /// Method that closes the Wizard window.
        /// <param name="result">
        /// Wizard dialog result.
        /// </param>
        /// </summary>
        public void Close(WizardDialogResult result)
        {
            // The result is kept in _result so that ShowDialog reports it; a vetoed close resets it.
            _result = result == WizardDialogResult.OK;
            _window.Close();
        }

        private void CloseWindow()
        {
            // Removing Closing here means a later close is not offered to subscribers again.
            _window.SizeChanged -= Window_SizeChanged;
            _window.Closing -= _window_Closing;
        }

        /// <summary>
        /// Method that shows modal Wizard window.
        /// <param name="owner">
        /// Window owner, usually parent window.
        /// </param>
        /// </summary>
        public WizardDialogResult ShowDialog(IWin32Window owner)
        {
            //Set model window owner, if not, shown form in taskbar, not fitting, because
            //not all UI componen's are XAML, some are .NET native components WinForms
            if (owner != null)
            {
                // Without an owner the modal window gets its own taskbar entry and is not centred
                // over the Windows Forms parent.
                SetWindowOwner(owner.Handle, _window);
            }

            // Blocks until the window closes; _result is read only after that.
            _window.ShowDialog();
            if (_result)
            {
                return WizardDialogResult.OK;
            }
            else
            {
                return WizardDialogResult.Cancel;
            }
        }

        /// <summary>
        /// Method that shows non modal window.
        /// <param name="owner">
        /// Window owner, usually parent window.
        /// </param>
        /// </summary>
        public void Show(IWin32Window owner)
        {
            // Unlike ShowDialog, owner must not be null here.
            SetWindowOwner(owner.Handle, _window);
            _window.Show();
        }

        /// <summary>
        /// Method used to set Form owner window.
        /// </summary>
        /// <param name="handle">
        /// Owner handle.
        /// </param>
        /// <param name="window">
        /// A context window.
        /// </param>
        public void SetWindowOwner(IntPtr handle, Window window)
        {
            //enable interop between nonmodal WPF Window and owner window
            ElementHost.EnableModelessKeyboardInterop(window);

            //set the window to be owned by the owner form
            var interopHelper = new WindowInteropHelper(window);
            // Owner is assigned as a raw handle because the parent may be a Windows Forms window
            // with no WPF Window object.
            interopHelper.Owner = handle;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// Wizard window Next button command execute method.
        /// </summary>
        public void Execute_NextCommand()
        {
            //open the next page
            Next?.Invoke(this, new CancelEventArgs());
        }

        /// <summary>
        /// Wizard window Next button command CanExecute method.
        /// </summary>
        /// <returns></returns>
        public bool CanExecute_NextCommand()
        {
            // CanExecute has a side effect: when enabled, Next becomes the default button for
            // Enter.
            if (NextButtonEnabled)
            {
                IsNextButtonFocused = true;
            }
            return NextButtonEnabled;
        }

        /// <summary>
        /// Wizard window Back button command execute method.
        /// </summary>
        public void Execute_BackCommand()
        {
            //open the back page
            Back?.Invoke(this, new CancelEventArgs());
        }

        /// <summary>
        /// Wizard window Back button command CanExecute method.
        /// </summary>
        /// <returns></returns>
        public bool CanExecute_BackCommand()
        {
            return BackButtonEnabled;
        }

        /// <summary>
        /// Wizard window Finish button command execute method.
        /// </summary>
        public void Execute_FinishCommand()
        {
            // Without Finish subscribers the button does nothing and the window stays open.
            if (Finish == null)
                return;

            var e = new CancelEventArgs(false);
            Finish.Invoke(this, e);
            // Subscribers veto finishing by setting Cancel to true.
            if (e.Cancel.Equals(false))
            {
                // _result is set before Close raises Closing and Closed; if Closing vetoes the
                // close, it is reset to false.
                _result = true;
                _window.Close();
            }
        }

        /// <summary>
        /// Wizard window Finish button command CanExecute method.
        /// </summary>
        /// <returns></returns>
        public bool CanExecute_FinishCommand()
        {
            if (FinishButtonEnabled)
            {
                // Applies the finish style each time CanExecute is queried while enabled; the
                // style key must be resolvable from the button or it throws.
                _window.FinishButton.Style = (Style)_window.FinishButton.FindResource("GarletorWizardStyleFinishButton");
                IsFinishButtonFocused = true;
            }
            return FinishButtonEnabled;
        }

        /// <summary>
        /// Wizard window Cancel button command execute method.
        /// </summary>
        public void Execute_CancelCommand()
        {
            // Without Cancel subscribers the Cancel button does not close the window.
            if (Cancel == null)
                return;

            var e = new CancelEventArgs(false);
            Cancel.Invoke(this, e);
            // The window closes only when no subscriber vetoed; Closing is then raised again and
            // can still veto.
            if (!e.Cancel)
            {
                _window.Close();
            }
        }

        /// <summary>
        /// Wizard window Cancel button command CanExecute method.
        /// </summary>
        /// <returns></returns>
        public bool CanExecute_CancelCommand()
        {
            return CancelButtonEnabled;
        }

        public void Execute_HelpCommand()
        {
            Help?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Also runs for the system close button, so subscribers get a chance to veto any close.
        /// </summary>
        private void _window_Closing(object sender, CancelEventArgs e)
        {
            if (Closing == null)
                return;

            var showClosingVerificationMessage = new CancelEventArgs(false);

            Closing.Invoke(this, showClosingVerificationMessage);

            if (!showClosingVerificationMessage.Cancel)
            {
                // Handlers are removed only once closing is allowed, so a vetoed close keeps the
                // window fully wired.
                CloseWindow();
            }
            else
            {
                _result = false;
                e.Cancel = true;
            }
        }

        private void _window_Closed(object sender, EventArgs e)
        {
            // Unhooked first so the window holds no reference back to this view model after
            // closing.
            _window.Closed -= _window_Closed;
            Closed?.Invoke(this, EventArgs.Empty);
            // Returns focus to the host application's active window, which would otherwise not be
            // reactivated after the wizard closes.
            if (StudioPlatform.Studio.ActiveWindow != null)
                StudioPlatform.Studio.ActiveWindow.Activate();
        }

        #endregion
    }
}
