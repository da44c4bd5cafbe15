using System;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
	using System.Windows;
	using System.Windows.Controls;
	using Garletor.MultiTerm.Client.UI.WPF.Controls;

    /// <summary>
    /// Interaction logic for LocalRepositoryHeader.xaml
    /// </summary>
    public partial class LocalRepositoryHeader : UserControl, IRepositoryHeader
    {
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LocalRepositoryHeader()
        {
            // SetImage runs after InitializeComponent because termbasesImage only exists once the
            // XAML has been loaded; in the other order the image field is still null.
            InitializeComponent();
            SetImage();
        }
        #endregion

        #region IRepositoryHeader
        /// <summary>
        /// used with other repository types, in this case its the same thing.
        /// </summary>
        public string LabelText
        {
            get
            {
                // Content is null until a value is assigned, so reading this before any label is
                // set throws NullReferenceException.
                return this.localRepositoryLabel.Content.ToString();
            }
            set
            {
                this.localRepositoryLabel.Content = value;
            }
        }

        /// <summary>
        /// used with other repository types, in this case its the same thing.
        /// </summary>
        public string ButtonText
        {
            get
            {
                // Content is null until ButtonText is set, so reading this first throws
                // NullReferenceException.
                return this.btnLogIn.Content.ToString();
            }
            set
            {
                this.btnLogIn.Content = value;
            }
        }

        /// <summary>
        /// Enclosing repository container
        /// </summary>
        public RepositoryContainer ParentRepositoryContainer { get; set; }
        
        /// <summary>
        /// Expose the button click event to the parent
        /// </summary>
        public event RoutedEventHandler ButtonClicked;
        #endregion

        /// <summary>
        /// Recognizable label
        /// </summary>
        public string Text 
        {
            get
            {
                // Text and LabelText read and write the same label, so a change through one is
                // seen through the other.
                return this.localRepositoryLabel.Content.ToString();
            }
            set
            {
                this.localRepositoryLabel.Content = value;
            }
        }

        #region private methods

        /// <summary>
        /// set the image icon for the header
        /// </summary>
        private void SetImage()
        {
            this.termbasesImage.Source = SharedUi.SourceFromIcon(ResourceLibrary.GetIcon(
              "Termbases_Icon"));
        }

        /// <summary>
        /// Button clicked on the header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogIn_Click(object sender, RoutedEventArgs e)
        {
            // expose to the repository container so that it can do its thing.
            // the reason that the button is in the header class is because the header defines what the 
            // button will say (for uniqueness), but the event is actioned at the container level
            if (ButtonClicked != null)
            {
                // The header raises the event with itself as sender and passes the original routed
                // args on, so the container decides which action the click means.
                ButtonClicked(this, e);
            }
        }
        #endregion
        
    }

    /// <summary>
    /// contains the type of action to perform
    /// </summary>
    public enum RepositoryActionType
    {
        /// <summary>
        /// Logging on
        /// </summary>
        Logon,
        /// <summary>
        /// Logging off
        /// </summary>
        Logoff,
        /// <summary>
        /// Browsing
        /// </summary>
        Browse
    }

    /// <summary>
    /// Contains a list of termbases and is identified by its header
    /// </summary>
    public class RepositoryContainer
    {
        #region public members

        #region LocalRepositoryIndentifier
        /// <summary>
        /// Only one header of this type is allowed
        /// </summary>
        public const string LocalRepositoryIdentifier = "LOCALREPOSITORY";
        #endregion

        #region UniqueId
        /// <summary>
        /// Returns a unique ID for this group of termbases.
        /// Local termbases all have the ID localrepository.
        /// </summary>
        public string UniqueId { get; private set; }        
        #endregion

        #endregion

        #region contructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="localRepositoryHeader"></param>
        public RepositoryContainer(LocalRepositoryHeader localRepositoryHeader)
            : this(localRepositoryHeader, LocalRepositoryIdentifier)
        {

        }
       
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="header"></param>
        /// <param name="uniqueId"></param>
        public RepositoryContainer(IRepositoryHeader header, string uniqueId)
            : this(header, null, null, uniqueId)
        { 
        }

        /// <summary>
        /// Constructor;
        /// </summary>
        /// <param name="header"></param>
        /// <param name="termbaseRepository"></param>
        /// <param name="checkedListBox"></param>
        /// <param name="uniqueId"></param>
        public RepositoryContainer(IRepositoryHeader header, CheckedListBox checkedListBox, MultiTerm.Client.Api.TermbaseRepository termbaseRepository, string uniqueId)
        {
            //can't let people type strings in as unique ID's for local repositories, they must use the unique id here to keep it consistent.
            if ((!uniqueId.Equals(LocalRepositoryIdentifier) && header is LocalRepositoryHeader) || (uniqueId.Equals(LocalRepositoryIdentifier) && header is ServerRepositoryHeader))
            {
                // The local identifier is reserved for the local header: a local header must carry
                // exactly LocalRepositoryIdentifier, and a server header must never use it. This
                // check calls uniqueId.Equals before any null check, so a null uniqueId throws
                // NullReferenceException here rather than the exception below.
                throw new InvalidOperationException("Cannot add a repository with incorrect unique identifier");
            }
            
            //check header and listbox 
            if (header == null)
            {
                // Because the identifier check runs first, a null header with a valid identifier
                // reaches this throw.
                throw new InvalidOperationException("Header cannot be null");
            }
            // Both shorter constructors pass a null list box down to this overload, so they always
            // end in this exception.
            if (checkedListBox == null)
            {
                throw new InvalidOperationException("Listbox cannot be null");
            }

            //assign header
            this.Header = header;
            // The container subscribes to the header's click and never unsubscribes, so the header
            // keeps the container alive while the header lives.
            this.Header.ButtonClicked += header_ButtonClicked;
            
            //assign listbox
            this.ListBox = checkedListBox;
            
            //TermbaseRepository
            this.TermbaseRepository = termbaseRepository;
            
            //set uniqueid
            this.UniqueId = uniqueId;

            //if we're dealing with a remote header, set the label to be the unique ID, by default.
            if (header is ServerRepositoryHeader)
            {
                // A server header starts with its unique ID as its label; the caller may overwrite
                // it afterwards.
                this.Header.LabelText = this.UniqueId;

                //header setup complete, link bit
                if (IsConnected)
                {
                    // The button text is set only for server headers. A local header keeps
                    // whatever button text it was given.
                    this.SetConnected();
                }
                else
                {
                    // SetDisconnected also clears TermbaseRepository, so a server container built
                    // with a repository that is not yet connected loses that repository here.
                    this.SetDisconnected();
                }
            }
        }
        #endregion

        #region properties
        
        #region ConnectionHeader
        /// <summary>
        /// This is the name that appears in the UI.
        /// For a server bit, its the database name.
        /// For a local bit, its Local.
        /// </summary>
        public IRepositoryHeader Header { get; private set; }
        #endregion

        #region ListBox
        /// <summary>
        /// The listbox that holds the termbases
        /// </summary>
        public CheckedListBox ListBox { get; set; }
        #endregion
                        
        #region TermbaseRepository

        /// <summary>
        /// This is the repository to which the termbases inside the UI container belong
        /// </summary>
        public MultiTerm.Client.Api.TermbaseRepository TermbaseRepository { get; set; }
        /// <summary>
        /// IsConnected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // A null repository counts as disconnected.
                return TermbaseRepository != null && TermbaseRepository.IsConnected;
            }
        }
        #endregion

        
        #region SetConnected
        /// <summary>
        /// Puts the container into a connected state
        /// </summary>
        public void SetConnected()
        {
            // The button shows the log-off text while connected, so a click asks to log off.
            this.Header.ButtonText = ResourceLibrary.GetString("Logoff");
        }
        #endregion

        #region SetDisconnected
        /// <summary>
        /// Returns the container to a disconnected state
        /// </summary>
        public void SetDisconnected()
        {
            //need to set logon buttons, return to local 
            //termbases, remove the dis/connect etc...
            this.Header.ButtonText = ResourceLibrary.GetString("Login");
            // Clearing the repository makes IsConnected false from now on, and a later click maps
            // to Logon.
            TermbaseRepository = null;
        }
        #endregion

        #endregion
        
        #region events
        /// <summary>
        /// Signifies a buton press on the repository header
        /// </summary>
        public event RepositoryActionEventHandler RepositoryActionRequested;
        #endregion

        #region private & protected methods

        /// <summary>
        /// Fires the connection event that is consumed by the WPF pane control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void header_ButtonClicked(object sender, RoutedEventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (RepositoryActionRequested != null)
            {
                RepositoryActionEventArgs repositoryActionEventArgs = new RepositoryActionEventArgs();
                // A local repository always maps to Browse, whether or not it is connected; the
                // check comes first so local containers never ask for Logon or Logoff.
                if (this.TermbaseRepository != null && this.TermbaseRepository is MultiTerm.Client.Api.LocalRepository)
                {
                    repositoryActionEventArgs.RepositoryActionType = RepositoryActionType.Browse;
                }
                else if (this.IsConnected)
                {
                    repositoryActionEventArgs.RepositoryActionType = RepositoryActionType.Logoff;
                }
                else if (!this.IsConnected)
                {
                    // With IsConnected false this branch always runs, so every args object leaves
                    // with an action set.
                    repositoryActionEventArgs.RepositoryActionType = RepositoryActionType.Logon;
                }
                // The container itself is the sender, so handlers can read its UniqueId and
                // TermbaseRepository.
                RepositoryActionRequested(this, repositoryActionEventArgs);
            }
        }
        #endregion

    }

    /// <summary>
    /// args for the repository action event
    /// </summary>
    public class RepositoryActionEventArgs : EventArgs
    {
        /// <summary>
        /// The type of action
        /// </summary>
        public RepositoryActionType RepositoryActionType;
    }

}
