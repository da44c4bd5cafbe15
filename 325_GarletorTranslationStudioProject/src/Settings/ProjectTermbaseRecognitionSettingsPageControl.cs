/*
 * Binds a termbase recognition options object to a settings page and keeps the model and the
 * page's check boxes, track bars, numeric spinners and search order radio buttons in step.
 * Assigning Model pushes each option through its property setter, and each model-backed setter
 * writes the model first and then its controls. Control event handlers send user changes back
 * through the same setters, so a track bar and its paired spinner mirror each other. The round
 * trip ends because these controls raise their change events only when the value actually changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	[ExcludeFromCodeCoverage]
	public partial class ProjectTermbaseRecognitionSettingsPageControl : UserControl
	{
		private IProjectTermbaseRecognitionOptions _model;
		private int _repetitionThreshold;

		public ProjectTermbaseRecognitionSettingsPageControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be given a non-null object before the page is used. Its setter and every property
		/// except RepetitionThreshold dereference _model, and so do the handlers that run when a
		/// control changes.
		/// </summary>
		public IProjectTermbaseRecognitionOptions Model
		{
			get { return _model; }
			set
			{
				_model = value;

				// Each assignment writes the value back into the model and then sets the controls.
				// Values must fit the control ranges (track bars 30..100 for match value and
				// 10..999 for search depth), or the control setter throws after the model has
				// already been updated.
				ShowWithNoAvailableTranslation = _model.ShowWithNoAvailableTranslation;
				MinimumMatchValue = _model.MinimumMatchValue;
				SearchDepth = _model.SearchDepth;
				SearchOrder = _model.SearchOrder;
				EnableTwoLetterTermRecognition = _model.EnableTwoLetterTermRecognition;
				AllowOverlappingTerms = _model.AllowOverlappingTerms;
				ShowSynonyms = _model.ShowSynonyms;
				MatchCaseTerms = _model.MatchCaseTerms;
			}
		}

		public bool ShowWithNoAvailableTranslation
		{
			get{ return _model.ShowWithNoAvailableTranslation; }
			set
			{
				_model.ShowWithNoAvailableTranslation = value;
				_showWithNoAvailableTranslationCheckBox.Checked = value;
			}
		}
		
		public int MinimumMatchValue
		{
			get{ return _model.MinimumMatchValue; }
			set
			{
				_model.MinimumMatchValue = value;
				// Setting the spinner raises ValueChanged, which re-enters this setter with the
				// same value. For example, dragging the track bar to 70 sets the spinner to 70,
				// and its handler calls this setter with 70 again. Neither control changes on that
				// second pass, so no further event fires.
				_minimumMatchValueNumericUpDown.Value = value;
				_minimumMatchValueTrackBar.Value = value;
			}
		}

		public int SearchDepth
		{
			get{ return _model.SearchDepth; }
			set
			{
				_model.SearchDepth = value;
				_searchDepthNumericUpDown.Value = value;
				_searchDepthTrackBar.Value = value;
			}
		}

		public TermbaseSearchOrder SearchOrder
		{
			get{ return _model.SearchOrder; }
			set
			{
				_model.SearchOrder = value;
				// A value outside these three cases updates the model but leaves the radio buttons
				// as they were.
				switch(value)
				{
					case TermbaseSearchOrder.Hierarchical:
						_hierarchicalRadioButton.Checked = true;
						break;
					
					case TermbaseSearchOrder.Parallel:
						_parallelRadioButton.Checked = true;
						break;
					
					case TermbaseSearchOrder.Sequential:
						_sequentialRadioButton.Checked = true;
						break;
				}
			}
		}

	    public bool EnableTwoLetterTermRecognition
	    {
	        get { return Model.EnableTwoLetterTermRecognition; }
	        set
	        {
	            Model.EnableTwoLetterTermRecognition = value;
	            _recognizeTwoLetterTermsCheckBox.Checked = value;
	        }
	    }

        public int RepetitionThreshold
        {
            get { return _repetitionThreshold; }
            set
            {
                // The value is held in this field and the controls, which accept 2..20; the page saves it.
                _repetitionThreshold = value;
                _repetitionThresholdNumericUpDown.Value = value;
                _repetitionThresholdTrackBar.Value = value;
            }
        }

        public bool AllowOverlappingTerms
        {
            get
            {
                return Model.AllowOverlappingTerms;
            }
            set
            {
                Model.AllowOverlappingTerms = value;
                _allowOverlappingTermsCheckBox.Checked = value;
            }
        }

        public bool MatchCaseTerms
        {
            get { return _model.MatchCaseTerms; }
            set
            {
                _model.MatchCaseTerms = value;
                _matchCaseTermsCheckBox.Checked = value;
            }
        }

        public bool ShowSynonyms
        {
            get
            {
                return Model.ShowSynonyms;
            }
            set
            {
                _model.ShowSynonyms = value;
                _showSynonymsCheckBox.Checked = value;
            }
        }

        private void _showWithNoAvailableTranslationCheckBox_CheckedChanged(object sender, EventArgs eventArgs)
		{
			ShowWithNoAvailableTranslation = _showWithNoAvailableTranslationCheckBox.Checked;
		}

		private void _minimumMatchValueNumericUpDown_ValueChanged(object sender, EventArgs eventArgs)
		{
			// The spinner holds a decimal, and the cast drops any fraction.
			MinimumMatchValue = (int)_minimumMatchValueNumericUpDown.Value;
		}

		private void _minimumMatchValueTrackBar_ValueChanged(object sender, EventArgs eventArgs)
		{
			MinimumMatchValue = _minimumMatchValueTrackBar.Value;
		}

		private void _searchDepthNumericUpDown_ValueChanged(object sender, EventArgs eventArgs)
		{
			SearchDepth = (int)_searchDepthNumericUpDown.Value;
		}

		private void _searchDepthTrackBar_ValueChanged(object sender, EventArgs eventArgs)
		{
			SearchDepth = _searchDepthTrackBar.Value;
		}

		private void _hierarchicalRadioButton_CheckedChanged(object sender, EventArgs eventArgs)
		{
			// Checking one radio button unchecks the others in the same panel, which raises their
			// CheckedChanged too. The Checked test keeps those unchecked buttons from overwriting
			// the new order.
			if(_hierarchicalRadioButton.Checked)
			{
				SearchOrder = TermbaseSearchOrder.Hierarchical;
			}
		}

		private void _parallelRadioButton_CheckedChanged(object sender, EventArgs eventArgs)
		{
			if(_parallelRadioButton.Checked)
			{
				SearchOrder = TermbaseSearchOrder.Parallel;
			}
		}

		private void _sequentialRadioButton_CheckedChanged(object sender, EventArgs eventArgs)
		{
			if(_sequentialRadioButton.Checked)
			{
				SearchOrder = TermbaseSearchOrder.Sequential;
			}
		}

	    private void _recognizeTwoLetterTermsCheckBox_CheckedChanged(object sender, EventArgs e)
	    {
	        EnableTwoLetterTermRecognition = _recognizeTwoLetterTermsCheckBox.Checked;
	    }

        private void _repetitionThresholdTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // This follows the same mirroring as the other pairs: the spinner update re-enters the
            // setter once and then stops.
            RepetitionThreshold = _repetitionThresholdTrackBar.Value;
        }

        private void _repetitionThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            RepetitionThreshold = (int)_repetitionThresholdNumericUpDown.Value;
        }

        private void _allowOverlappingTermsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllowOverlappingTerms = _allowOverlappingTermsCheckBox.Checked;
        }

        /// <summary>
        /// InitializeComponent wires this handler to _matchCaseTermsCheckBox.
        /// </summary>
        private void _onlyExactMatchTermsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            MatchCaseTerms = _matchCaseTermsCheckBox.Checked;
        }

        private void _showSynonymsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ShowSynonyms = _showSynonymsCheckBox.Checked;
        }
    }
}
