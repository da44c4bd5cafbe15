using System;
using System.Threading.Tasks;
using System.Windows.Media;

using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Dialogs;
using Garletor.Platform.UI.Interfaces;

namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// Defines a page in a wizard.
	/// </summary>
	/// <typeparam name="TWizardData">The wizard data.</typeparam>
	public abstract class AbstractWizardPageViewModel<TWizardData>
		: ValidationViewModelBase, IWizardPageGenericViewModel<TWizardData>, IWpfOwnerAware
	{
		#region Fields
		/// <summary>
		/// The model.
		/// </summary>
		protected TWizardData _model;

        private bool _canFinish;

        /// <summary>
        /// The owner.
        /// </summary>
        private IOwnerAdapter _owner;

        private bool _isAvailable;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractWizardPageViewModel{TWizardData}"/> class.
		/// </summary>
		protected AbstractWizardPageViewModel()
        {
            // Defaults for a new page: available, required, and allowed to finish.
            _isAvailable = true;
			IsRequired = true;
            // Goes through the setter, so StateChanged is raised here too, although nothing has
            // subscribed yet.
            CanFinish = true;
        }

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the state of a wizard page has changed.
		/// </summary>
		public event EventHandler StateChanged;

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the page title.
		/// </summary>
		/// <value>
		/// The page title.
		/// </value>
		public string PageTitle
		{
			get{ return Get(() => PageTitle); }
			set { Set(() => PageTitle, value);}
		}

		/// <summary>
		/// Gets or sets the page description.
		/// </summary>
		/// <value>
		/// The page description.
		/// </value>
		public string PageDescription
		{
			get { return Get(() => PageDescription); }
			set { Set(() => PageDescription, value); }
		}

		/// <summary>
		/// Gets or sets the page icon.
		/// </summary>
		/// <value>
		/// The icon.
		/// </value>
		public ImageSource Icon
		{
			get { return Get(() => Icon); }
			set { Set(() => Icon, value); }
		}

		/// <summary>
		/// Gets a value that determines wether the page can be navigated to or not. 
		/// Unavailable pages will not be displayed in the progress header
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is available; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsAvailable
		{
			// Changing this raises StateChanged; the wizard then refreshes its buttons and the
			// page's progress header item.
			get { return _isAvailable; }
            set
            {
                if (_isAvailable == value)
                    return;
                _isAvailable = value;
                OnStateChanged();
            }
		}

		/// <summary>
		/// Gets a value indicating whether this page is required.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is required; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsRequired
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a value indicating whether this page is valid.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsValid { get { return true; }}

		/// <summary>
		/// Determines whether the wizard can be finish on this page.
		/// </summary>
		/// <value>
		/// <c>true</c> if this wizard page can be the last page; otherwise, <c>false</c>.
		/// </value>
		public virtual bool CanFinish
		{
			get { return _canFinish; }
			set
			{
				// StateChanged is raised on every assignment, even when the value is unchanged.
				_canFinish = value;
				OnStateChanged();
			}
		}

		#endregion

		#region IWpfOwnerAware members

		/// <summary>
		/// Cleanups this instance.
		/// </summary>
		public virtual void Cleanup() { }

		#endregion

		#region IWizardPageGenericViewModel<TWizardData> members

		/// <summary>
		/// Sets the shared data.
		/// </summary>
		/// <param name="data">The data.</param>
		public virtual void SetSharedData(TWizardData data)
		{
			// The builder gives every page the same shared data instance, so changes made by one
			// page are seen by the others.
			_model = data;
		}

		#endregion

		#region IWizardPageVM Members

		/// <summary>
		/// Called when the wizard page is shown.
		/// </summary>
		/// <param name="navigatesForward">if set to <c>true</c> the associated wizard page is shown as a result of a forward navigation step.
		/// If set to <c>false</c> the page is shown as a result of a backward navigation step.</param>
		public virtual void OnShow(bool navigatesForward) { }

		/// <summary>
		/// When overridden in a derived class, performs actions associated with navigating to the next wizard page.
		/// </summary>
		/// <returns></returns>
		public virtual bool Submit()
		{
			return true;
		}

		/// <summary>
		/// When overridden in a derived class, performs actions associated with cancelling the wizard.
		/// </summary>
		/// <returns></returns>
		public virtual bool OnCancel()
		{
			return true;
		}

		/// <summary>
		/// When overridden in a derived class, performs actions associated with navigating to the next wizard page, in an async fashion.
		/// </summary>
		/// <returns></returns>
		public virtual Task<bool> SubmitAsync()
		{
			return Task.FromResult(true);
		}

		/// <summary>
		/// When overridden in a derived class
		/// performs actions associated with navigating to the previous wizard page.
		/// </summary>
		/// <returns></returns>
		public virtual bool OnBack()
		{
			return true;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Called when the state of a wizard page has changed.
		/// </summary>
		protected void OnStateChanged()
		{
			StateChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Gets the owner.
		/// </summary>
		/// <returns></returns>
		protected IDisposableWin32Window GetOwner()
		{
			// Requires SetWpfOwner to have been called first. Otherwise _owner is null.
			return _owner.Get();
        }

		#endregion

		#region IWpfOwnerAware Members

		/// <summary>
		/// Explicit implementation, so it can only be reached through the IWpfOwnerAware interface.
		/// </summary>
		void IWpfOwnerAware.SetWpfOwner(IOwnerAdapter owner)
		{
			_owner = owner;
		}

        public abstract string HelpId { get; }

        #endregion
	}
}
