using Garletor.Desktop.Platform.CommandBars;
using IgPanel = Infragistics.Win.UltraWinStatusBar;

namespace Garletor.Desktop.Platform.WinForms
{
    /// <summary>
    /// This class implements a progress bar to be added to a windows form status bar
    /// </summary>
    internal class IgStatusProgressBar : IgAbstractStatusBarItem, IStatusProgressBar
    {
        #region Private fields

        /// <summary>
        /// These fields hold the settings until the panel exists; OnPanelCreated copies them in, so
        /// values set earlier are not lost.
        /// </summary>
        private int _value;
        private int _width = 100;
        private int _maximumValue = 100;

        #endregion

        #region Public properties

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Garletor.Desktop.Platform.WinForms.IgStatusProgressBar"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public IgStatusProgressBar(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets or sets the width of the progress bar
        /// </summary>
        public int Width
        {
            get { return _width; }
            set
            {
                _width = value;
                // Panel is null until the panel is created, so the setter only stores the width
                // and OnPanelCreated applies it later.
                if (Panel != null)
                {
                    Panel.Width = _width;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the progress bar
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // No range check is made here; the value is passed unchanged to the Infragistics
                // progress bar, whose range is 0 to MaximumValue.
                _value = value;
                
                if (Panel != null)
                {
                    Panel.ProgressBarInfo.Value = _value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value for the progress bar
        /// </summary>
        public int MaximumValue
        {
            get
            {
                return _maximumValue;
            }
            set
            {
                _maximumValue = value;
                if (Panel != null)
                {
                    Panel.ProgressBarInfo.Maximum = _maximumValue;
                }
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Configures the panel as a progress bar after it has been created.
        /// </summary>
        protected internal override void OnPanelCreated()
        {
            // The sizing mode is set to Fixed before the width is applied, so the status bar keeps
            // the panel at _width pixels.
            Panel.Style = IgPanel.PanelStyle.Progress;
            Panel.ProgressBarInfo.ShowLabel = false;
            // The minimum is always 0, so progress is Value out of MaximumValue, for example 25 of
            // 100 fills a quarter of the bar.
            Panel.ProgressBarInfo.Minimum = 0;
            Panel.ProgressBarInfo.Maximum = MaximumValue;
            Panel.ProgressBarInfo.Value = Value;
            Panel.SizingMode = IgPanel.PanelSizingMode.Fixed;
            Panel.Width = _width;
        }

        #endregion
    }
}
