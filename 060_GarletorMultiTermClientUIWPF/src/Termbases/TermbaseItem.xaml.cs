/*
 * Shows one termbase as a list entry with an icon, a label and a tooltip, all filled in when the
 * Termbase property is set. The setter reads the description first and caches it, because
 * SetToolTip uses it afterwards.
 */
namespace Garletor.MultiTerm.Client.UI.WPF.Termbases
{
    #region Using
    using System;
    using System.Windows.Controls;
    using Garletor.MultiTerm.Client.Api;
    using Garletor.MultiTerm.Client.UI.WPF.Controls;
    using Garletor.MultiTerm.Core.Logging;
    using Garletor.MultiTerm.Core.Resources;
    #endregion

    /// <summary>
    /// Interaction logic for TermbaseItem.xaml
    /// </summary>
    public partial class TermbaseItem : UserControl
    {
        #region private fields

        private Termbase _Termbase;

        /// <summary>
        /// Cached so the tooltip can show the description without a live connection; it stays null
        /// until Termbase is set.
        /// </summary>
        private string _TermbaseDescription;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TermbaseItem()
        {
            InitializeComponent();
        }

        #endregion

        #region public properties

        /// <summary>
        /// The internal representation of the termbase
        /// </summary>
        public Termbase Termbase
        {
            get
            {
                return this._Termbase;
            }

            set
            {
                // A null value fails at the IsConnected check below, so callers must pass a
                // termbase.
                this._Termbase = value;

                //set the label, tooltip and image
                
                //set the description
                if ((_Termbase.IsConnected) || (Termbase is ServerTermbase))
                {
                    _TermbaseDescription = _Termbase.Description;
                }
                else
                {
                    // A disconnected non-server termbase is connected only long enough to read its
                    // description, then disconnected again, leaving it as it was.
                    _Termbase.Connect();
                    _TermbaseDescription = _Termbase.Description;
                    _Termbase.Disconnect();
                }

                SetImages();
                // WPF labels treat a single underscore as an access-key marker, so "my_tb" is
                // stored as "my__tb" to display "my_tb".
                this.termbaseLabel.Content = _Termbase.Name.Replace("_", "__");
                this.SetToolTip();
            }
        }
        #endregion
        #region private methods

        /// <summary>
        /// Set the tool tip description
        /// </summary>
        private void SetToolTip()
        {
            string toolTipLine1 = _Termbase.Location.Replace("_", "__");
            if (!string.IsNullOrEmpty(_TermbaseDescription))
            {
                // The location goes on the first line, and a non-empty description goes on a
                // second line.
                toolTipLine1 = toolTipLine1 + "\r\n" + _TermbaseDescription;
            }

            this.ToolTip = SharedUi.GetTooltipContent(toolTipLine1);
        }

        /// <summary>
        /// Set the image icon for the termbase item
        /// </summary>
        private void SetImages()
        {
            // Any termbase that is not a LocalTermbase gets the remote icon.
            if (_Termbase is LocalTermbase)
            {
                termbaseImage.Source =
                    SharedUi.SourceFromIcon(
                        ResourceLibrary.GetIcon(
                            "Termbase_Icon"));
            }
            else
            {
                termbaseImage.Source =
                    SharedUi.SourceFromIcon(
                        ResourceLibrary.GetIcon(
                            "TermbaseRemote_Icon"));
            }
        }
        #endregion
    }
}
