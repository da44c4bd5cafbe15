using Garletor.MultiTerm.Core.Resources;


namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
	using System.Windows;
	using System.Windows.Controls;
	using Garletor.MultiTerm.Client.UI.WPF.Controls;


    /// <summary>
    /// Interaction logic for ServerRepositoryHeader.xaml
    /// </summary>
    public partial class ServerRepositoryHeader : UserControl, IRepositoryHeader
    {
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ServerRepositoryHeader()
        {
            // SetImage needs the named image that InitializeComponent creates, so it must run
            // after it.
            InitializeComponent();
            SetImage();
        }
        #endregion

        #region IRepositoryHeader
        /// <summary>
        /// This is the name that appears in the UI.
        /// For a server bit, its the database name.
        /// For a local bit, its Local.
        /// 
        /// This property expresses this attributed as the Header.
        /// Its useful to allow the RepositoryContainer to govern the naming conventions so that it can be 
        /// referenced by unique IDs.
        /// </summary>
        public string LabelText
        {
            get
            {
                // Content is null until a label is set, so reading before the container assigns
                // the unique ID throws NullReferenceException.
                return this.ServerTermbasesLabel.Content.ToString();
            }
            set
            {
                this.ServerTermbasesLabel.Content = value;
            }
        }

        /// <summary>
        /// The text that appears on the button.
        /// The implementer governs this.
        /// </summary>
        public string ButtonText
        {
            get
            {
                // Content is null until SetConnected or SetDisconnected has run, so reading
                // earlier throws NullReferenceException.
                return this.btnLogIn.Content.ToString();
            }
            set
            {
                this.btnLogIn.Content = value;
            }
        }

        /// <summary>
        /// The enclosing container
        /// </summary>
        public RepositoryContainer ParentRepositoryContainer { get; set; }
        
        /// <summary>
        /// Event for the button clicked
        /// </summary>
        public event RoutedEventHandler ButtonClicked;
        #endregion

        #region private methods

        /// <summary>
        /// Set the image to be the remote repository
        /// </summary>
        private void SetImage()
        {
            // The server icon tells server groups apart from the local group, which uses a
            // different icon.
            this.ServerTermbasesImage.Source = SharedUi.SourceFromIcon(ResourceLibrary.GetIcon(
              "TermbasesRemote_Icon"));
        }

        /// <summary>
        /// The button has been presed on the header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogIn_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                // The header passes the click on with itself as sender; the container turns it
                // into Logon, Logoff or Browse.
                ButtonClicked(this, e);
            }
        }
        #endregion
    }
}
