/*
 * Shows a title in a single auto-ellipsized label, light text on the control's dark background;
 * TitleText reads and writes that label's text directly.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	public class SettingsTitleControl : UserControl
	{
		public SettingsTitleControl()
		{
			InitializeComponent();
		}

		#region Public properties

		/// <summary>
		/// Visible serialization lets the designer save the title into the generated initialization
		/// code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TitleText
		{
			get
			{
				return _titleLabel.Text;
			}
			set
			{
				_titleLabel.Text = value;
			}
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private Label _titleLabel;

        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsTitleControl));
			this._titleLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _titleLabel
			// 
			this._titleLabel.AutoEllipsis = true;
			this._titleLabel.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this._titleLabel, "_titleLabel");
			this._titleLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this._titleLabel.Name = "_titleLabel";
			// 
			// SettingsTitleControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Controls.Add(this._titleLabel);
			this.Name = "SettingsTitleControl";
			this.ResumeLayout(false);
		}
	}
}
