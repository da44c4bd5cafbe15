using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Used to render the assistant step buttons in the sub task pane.
	/// </summary>
	public class AssistantStepControl : System.Windows.Forms.UserControl
	{
        private int _stepIndex;
        private AssistantStep _assistantStep;
		private System.Windows.Forms.Label _stepNumberLabel;
		private System.Windows.Forms.Label _stepNameLabel;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The Assistant step control.
		/// </summary>
		public AssistantStepControl()
		{
			// The label texts set in the designer remain shown until StepIndex and AssistantStep
			// are assigned.
			InitializeComponent();
		}
        #region public properties


        /// <summary>
        /// Gets and sets the assistant step.
        /// </summary>
        public AssistantStep AssistantStep
        {
            get { return _assistantStep; }
            set 
            { 
                _assistantStep = value;
                // A null value throws here after the field has already been assigned, so the field
                // and the label can disagree.
                _stepNameLabel.Text = _assistantStep.Name;
            }
        }
        
        /// <summary>
        /// Gets and sets the step index.
        /// </summary>
        public int StepIndex
        {
            get { return _stepIndex; }
            set 
            { 
                _stepIndex = value;
                // StepIndex is zero-based, while the label shows a one-based number. Example:
                // index 0 shows "Step 1", and index 2 shows "Step 3".
                _stepNumberLabel.Text = "Step " + (_stepIndex+1).ToString();
            }
        }

        #endregion

        #region private methods
        
        /// <summary>
        /// Updates the labels' back color to match the control's back color.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            // The labels have their own white back color set at design time, so without this they
            // would stay white when the control's color changes.
            _stepNumberLabel.BackColor = BackColor;
            _stepNameLabel.BackColor = BackColor;
            base.OnBackColorChanged(e);
        }
        #endregion
        #region overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._stepNameLabel = new System.Windows.Forms.Label();
            this._stepNumberLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _stepNameLabel
            // 
            this._stepNameLabel.AutoSize = true;
            this._stepNameLabel.BackColor = System.Drawing.Color.White;
            this._stepNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._stepNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._stepNameLabel.Location = new System.Drawing.Point(0, 23);
            this._stepNameLabel.Name = "_stepNameLabel";
            this._stepNameLabel.Size = new System.Drawing.Size(82, 17);
            this._stepNameLabel.TabIndex = 3;
            this._stepNameLabel.Text = "Resolve Update";
            // 
            // _stepNumberLabel
            // 
            this._stepNumberLabel.BackColor = System.Drawing.Color.White;
            this._stepNumberLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this._stepNumberLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._stepNumberLabel.Location = new System.Drawing.Point(0, 0);
            this._stepNumberLabel.Name = "_stepNumberLabel";
            this._stepNumberLabel.Size = new System.Drawing.Size(144, 23);
            this._stepNumberLabel.TabIndex = 2;
            this._stepNumberLabel.Text = "Step 1";
            this._stepNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AssistantStepControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._stepNameLabel);
            this.Controls.Add(this._stepNumberLabel);
            this.Name = "AssistantStepControl";
            this.Size = new System.Drawing.Size(144, 39);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
