/*
 * Shows an exception to the user as a dialog with its message, an error icon, a details panel that
 * can be shown or hidden, a toolbar and two links that open web searches. Callers pass the
 * message, exception and initial details state through SetData before the form loads, because
 * OnLoad reads Message and the exception's HelpLink. Showing or hiding details always goes through
 * ShowErrorDetailsCore, which re-measures the form. Saved error reports are XML files, and the
 * folder last chosen in the save dialog is stored in a per-user settings group for the next save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.Platform.UI.ExceptionsUI
{
	public class ExceptionDialog : DisplayForm, IWindow<ExceptionDialogData>
	{
		#region Constants

		/// <summary>
		/// Both search URLs take the trimmed, URL-escaped message from SplitMessage as {0}.
		/// </summary>
		private const string CommunityUrl = "https://community.vendor.example/search?q={0}";
		/// <summary>
		/// The key is stored inside the settings group also named ExceptionDialog, so the full key
		/// reads "ExceptionDialog.ErrorFilesFolder".
		/// </summary>
		private const string ERRORFILESFOLDER_SETTING = nameof(ExceptionDialog) + "." + "ErrorFilesFolder";
		private const string KnowledgeBaseUrl = "https://support.vendor.example/kb/search?query={0}";
		/// <summary>
		/// Only applied briefly during auto-sizing, so a long message wraps at this width instead
		/// of stretching the form.
		/// </summary>
		private const int MaxMessageWidth = 600;

		#endregion

		#region Private members

		private readonly IMessageService _messageService;
		private readonly ISettingsGroup _settings;
		private Exception _exception;
		private bool _showErrorDetails;
		private IContainer components;
		private TableLayoutPanel _tableLayoutPanel;
		private PictureBox _pictureBox;
		private Label _messageLabel;
		private ToolStrip _toolStrip;
		private Button _okButton;
		private ToolStripButton _helpButton;
		private ToolStripButton _detailsButton;
		private ToolStripButton _saveButton;
		private ToolStripButton _emailButton;
		private Garletor.Desktop.Common.LineFrame _lineFrame;
		private ExceptionDetailsControl _exceptionDetailsControl;
		private TableLayoutPanel buttonsLayoutPanel;
		private Panel _errorDetailsPanel;
		private TableLayoutPanel _linksLayoutPanel;
		private LinkLabel _knowledgeBase;
		private LinkLabel _community;

		#endregion

		public ExceptionDialog(IUserSettingsService userSettingsService, IMessageService messageService)
		{
			InitializeComponent();

			Icon = Desktop.Platform.Implementation.StudioIconSelector.GetApplicationIcon();

			// Icon sizes are scaled for the current DPI so the bitmaps match the scaled layout.
			int pictureBoxSize = DpiAwareUtil.AdjustWidthForCurrentDpi(32);
			int buttonSize = DpiAwareUtil.AdjustWidthForCurrentDpi(16);

			_pictureBox.Image = IconUtil.IconToBitmap(SystemIcons.Error, pictureBoxSize, pictureBoxSize);
			_helpButton.Image = IconUtil.IconToBitmap(ImageResources.error_help, buttonSize, buttonSize);
			_detailsButton.Image = IconUtil.IconToBitmap(ImageResources.error_details, buttonSize, buttonSize);
			_saveButton.Image = IconUtil.IconToBitmap(ImageResources.error_save, buttonSize, buttonSize);
			_emailButton.Image = IconUtil.IconToBitmap(ImageResources.error_email, buttonSize, buttonSize);
			_toolStrip.Renderer = new CustomToolStripRenderer();

			_settings = userSettingsService.UserSettings.GetSettingsGroup(nameof(ExceptionDialog));

			_messageService = messageService;

			// Called here so the details button text matches the panel's visibility as set by the
			// designer.
			UpdateErrorDetailsButton();
		}

		public Exception Exception
		{
			get { return _exception; }
			set
			{
				_exception = value;
				_exceptionDetailsControl.Exception = _exception;
			}
		}

		public string Message { get; set; }

		/// <summary>
		/// The early return skips re-layout when the value is unchanged; since the field starts
		/// false, setting false on a new dialog does nothing.
		/// </summary>
		public bool ShowErrorDetails
		{
			get { return _showErrorDetails; }
			set
			{
				if (value == _showErrorDetails)
					return;

				_showErrorDetails = value;
				ShowErrorDetailsCore(_showErrorDetails);
			}
		}

		public void SetData(ExceptionDialogData model)
		{
			Message = model.Message;
			Exception = model.Exception;
			ShowErrorDetails = model.ShowErrorDetails;
		}

		/// <summary>
		/// The form is laid out collapsed first so MinimumSize is the collapsed size, and the user
		/// can never shrink it below that even after details are expanded.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			_messageLabel.Text = Message;
			// The help button appears only for a non-empty HelpLink, which _helpButton_Click
			// relies on when it starts that link.
			_helpButton.Visible = _exception.HelpLink != null && _exception.HelpLink.Length > 0;

			_emailButton.Visible = false;

			base.OnLoad(e);

			if (!_showErrorDetails)
			{

				ShowErrorDetailsCore(false);
				MinimumSize = new Size(Size.Width, Size.Height);
			}
			else
			{
				ShowErrorDetailsCore(false);
				MinimumSize = new Size(Size.Width, Size.Height);
				ShowErrorDetailsCore(true);
			}
		}

		private void _community_actionClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var message = SplitMessage();
			System.Diagnostics.Process.Start(string.Format(CommunityUrl, Uri.EscapeDataString(message)));
		}

		private void _detailsButton_Click(object sender, EventArgs e)
		{
			ToggleErrorDetails();
		}

		private void _emailButton_Click(object sender, EventArgs e)
		{
			// Writes straight to the remembered folder under a timestamped name, without asking
			// the user.
			var errorFilePath = Path.Combine(GetErrorFilesFolder(), GetErrorFilename());
			SaveErrorDetails(errorFilePath);

			_messageService.ShowError(StringResources.Exception_NotImplementedYet);
		}

		private void _helpButton_Click(object sender, EventArgs e)
		{
			var psi = new System.Diagnostics.ProcessStartInfo(_exception.HelpLink) { UseShellExecute = true };
			System.Diagnostics.Process.Start(psi);
		}

		private void _knowledgeBase_actionClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var message = SplitMessage();
			System.Diagnostics.Process.Start(string.Format(KnowledgeBaseUrl, Uri.EscapeDataString(message)));
		}

		private void _saveButton_Click(object sender, EventArgs e)
		{
			SaveErrorDetails();
		}

		private string GetErrorFilename()
		{
			var now = DateTime.Now;
			// The parts are not zero-padded, so hour 9, minute 5 and second 7 give "9h5m7s".
			return string.Format("sdlerror-{0}{1}{2}-{3}h{4}m{5}s.sdlerror.xml", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
		}

		private string GetErrorFilesFolder()
		{
			// Falls back to the system temp folder when no folder has been stored yet.
			return _settings.GetSetting<string>(ERRORFILESFOLDER_SETTING, Path.GetTempPath());
		}

		private void SaveErrorDetails()
		{
			var errorFilename = GetErrorFilename();
			var errorFilesFolder = GetErrorFilesFolder();

			using (var dialog = new SaveFileDialog())
			{
				dialog.Filter = string.Join("|", StringResources.ExceptionDialog_ErrorFilesFilter);
				dialog.InitialDirectory = errorFilesFolder;
				dialog.FileName = Path.Combine(errorFilesFolder, errorFilename);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// The chosen folder is stored before writing, so it is remembered even if the
					// write then fails.
					SaveErrorFilesFolder(Path.GetDirectoryName(dialog.FileName));
					SaveErrorDetails(dialog.FileName);
				}
			}
		}


		/// <summary>
		/// Any exception while writing, such as an I/O error, is shown through the message service
		/// instead of being thrown to the caller.
		/// </summary>
		private void SaveErrorDetails(string errorFilePath)
		{
			try
			{
				using (var textWriter = new XmlTextWriter(errorFilePath, Encoding.UTF8))
				{
					textWriter.Formatting = Formatting.Indented;
					ExceptionInfo.WriteExceptionInfo(textWriter, Message, _exception);
				}
			}
			catch (Exception e)
			{
				_messageService.ShowError(e.ToString());
			}
		}

		private void SaveErrorFilesFolder(string folder)
		{
			_settings.GetSetting<string>(ERRORFILESFOLDER_SETTING).Value = folder;
		}

		/// <summary>
		/// With the width capped, AutoSize finds a size in which the message wraps; that size is
		/// captured, then the cap and AutoSize are removed and the captured size is reapplied so
		/// the user can resize the form afterwards.
		/// </summary>
		private void ShowErrorDetailsCore(bool show)
		{
			_messageLabel.MaximumSize = new Size(MaxMessageWidth, 0);

			_errorDetailsPanel.Visible = show;
			UpdateErrorDetailsButton();

			AutoSize = true;
			var size = Size;

			_messageLabel.MaximumSize = new Size(0, 0);
			AutoSize = false;
			Size = size;
		}

		private string SplitMessage()
		{
			// Every {…} group is removed along with its braces, and the rest is split on single
			// spaces, keeping at most 16 pieces. For example, "Failed {0} to open" becomes "Failed
			// to open", and the double space gives an empty piece, so the joined result keeps both
			// spaces.
			Regex regex = new Regex(@"\{([^\}]+)\}");
			var noCurlyBracesMessage = regex.Replace(Message, "");
			var array = noCurlyBracesMessage.Split(' ');
			//Report only the first few words of the error, avoiding enormous messages
			var words = array.Take(16).ToList();

			return string.Join(" ", words.ToArray());
		}

		private void ToggleErrorDetails()
		{
			ShowErrorDetails = !ShowErrorDetails;
		}

		private void UpdateErrorDetailsButton()
		{
			// Reads the panel's Visible state, not the field, so the labels always match what is
			// on screen.
			_detailsButton.Text = _errorDetailsPanel.Visible ?
				StringResources.ExceptionDialog_ErrorDetailsButton_Hide : StringResources.ExceptionDialog_ErrorDetailsButton_Show;

			_detailsButton.ToolTipText = _errorDetailsPanel.Visible ?
				StringResources.ExceptionDialog_ErrorDetailsButton_Hide_ToolTip : StringResources.ExceptionDialog_ErrorDetailsButton_Show_ToolTip;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionDialog));
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._errorDetailsPanel = new System.Windows.Forms.Panel();
			this._exceptionDetailsControl = new Garletor.Platform.UI.ExceptionsUI.ExceptionDetailsControl();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._messageLabel = new System.Windows.Forms.Label();
			this._lineFrame = new Garletor.Desktop.Common.LineFrame();
			this.buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._linksLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._knowledgeBase = new System.Windows.Forms.LinkLabel();
			this._community = new System.Windows.Forms.LinkLabel();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._helpButton = new System.Windows.Forms.ToolStripButton();
			this._detailsButton = new System.Windows.Forms.ToolStripButton();
			this._saveButton = new System.Windows.Forms.ToolStripButton();
			this._emailButton = new System.Windows.Forms.ToolStripButton();
			this._okButton = new System.Windows.Forms.Button();
			this._tableLayoutPanel.SuspendLayout();
			this._errorDetailsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this.buttonsLayoutPanel.SuspendLayout();
			this._linksLayoutPanel.SuspendLayout();
			this._toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._errorDetailsPanel, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 0);
			this._tableLayoutPanel.Controls.Add(this._lineFrame, 0, 2);
			this._tableLayoutPanel.Controls.Add(this.buttonsLayoutPanel, 0, 3);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _errorDetailsPanel
			// 
			resources.ApplyResources(this._errorDetailsPanel, "_errorDetailsPanel");
			this._tableLayoutPanel.SetColumnSpan(this._errorDetailsPanel, 2);
			this._errorDetailsPanel.Controls.Add(this._exceptionDetailsControl);
			this._errorDetailsPanel.Name = "_errorDetailsPanel";
			// 
			// _exceptionDetailsControl
			// 
			resources.ApplyResources(this._exceptionDetailsControl, "_exceptionDetailsControl");
			this._exceptionDetailsControl.Exception = null;
			this._exceptionDetailsControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
			this._exceptionDetailsControl.Name = "_exceptionDetailsControl";
			// 
			// _pictureBox
			// 
			resources.ApplyResources(this._pictureBox, "_pictureBox");
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.TabStop = false;
			// 
			// _messageLabel
			// 
			resources.ApplyResources(this._messageLabel, "_messageLabel");
			this._messageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
			this._messageLabel.Name = "_messageLabel";
			// 
			// _lineFrame
			// 
			resources.ApplyResources(this._lineFrame, "_lineFrame");
			this._lineFrame.BackColor = System.Drawing.Color.White;
			this._tableLayoutPanel.SetColumnSpan(this._lineFrame, 2);
			this._lineFrame.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this._lineFrame.Name = "_lineFrame";
			// 
			// buttonsLayoutPanel
			// 
			resources.ApplyResources(this.buttonsLayoutPanel, "buttonsLayoutPanel");
			this._tableLayoutPanel.SetColumnSpan(this.buttonsLayoutPanel, 2);
			this.buttonsLayoutPanel.Controls.Add(this._linksLayoutPanel, 0, 0);
			this.buttonsLayoutPanel.Controls.Add(this._toolStrip, 0, 0);
			this.buttonsLayoutPanel.Controls.Add(this._okButton, 2, 0);
			this.buttonsLayoutPanel.Name = "buttonsLayoutPanel";
			// 
			// _linksLayoutPanel
			// 
			resources.ApplyResources(this._linksLayoutPanel, "_linksLayoutPanel");
			this._linksLayoutPanel.Controls.Add(this._knowledgeBase, 0, 0);
			this._linksLayoutPanel.Controls.Add(this._community, 1, 0);
			this._linksLayoutPanel.Name = "_linksLayoutPanel";
			// 
			// _knowledgeBase
			// 
			resources.ApplyResources(this._knowledgeBase, "_knowledgeBase");
			this._knowledgeBase.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._knowledgeBase.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(214)))));
			this._knowledgeBase.Name = "_knowledgeBase";
			this._knowledgeBase.TabStop = true;
			this._knowledgeBase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._knowledgeBase_actionClick);
			// 
			// _community
			// 
			resources.ApplyResources(this._community, "_community");
			this._community.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this._community.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(214)))));
			this._community.Name = "_community";
			this._community.TabStop = true;
			this._community.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._community_actionClick);
			// 
			// _toolStrip
			// 
			resources.ApplyResources(this._toolStrip, "_toolStrip");
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._helpButton,
            this._detailsButton,
            this._saveButton,
            this._emailButton});
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// _helpButton
			// 
			this._helpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._helpButton, "_helpButton");
			this._helpButton.Name = "_helpButton";
			this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
			// 
			// _detailsButton
			// 
			this._detailsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._detailsButton, "_detailsButton");
			this._detailsButton.Name = "_detailsButton";
			this._detailsButton.Click += new System.EventHandler(this._detailsButton_Click);
			// 
			// _saveButton
			// 
			this._saveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._saveButton, "_saveButton");
			this._saveButton.Name = "_saveButton";
			this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
			// 
			// _emailButton
			// 
			this._emailButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this._emailButton, "_emailButton");
			this._emailButton.Margin = new System.Windows.Forms.Padding(0);
			this._emailButton.Name = "_emailButton";
			this._emailButton.Click += new System.EventHandler(this._emailButton_Click);
			// 
			// _okButton
			// 
			resources.ApplyResources(this._okButton, "_okButton");
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(30)))), ((int)(((byte)(44)))));
			this._okButton.Name = "_okButton";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// ExceptionDialog
			// 
			this.AcceptButton = this._okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._okButton;
			this.Controls.Add(this._tableLayoutPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionDialog";
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._errorDetailsPanel.ResumeLayout(false);
			this._errorDetailsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this.buttonsLayoutPanel.ResumeLayout(false);
			this.buttonsLayoutPanel.PerformLayout();
			this._linksLayoutPanel.ResumeLayout(false);
			this._linksLayoutPanel.PerformLayout();
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#region Inner types

		/// <summary>
		/// Draws everything through the system renderer except the toolbar border, which is left
		/// undrawn.
		/// </summary>
		private class CustomToolStripRenderer : ToolStripSystemRenderer
		{
			public CustomToolStripRenderer()
			{ }

			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{ }
		}

		#endregion
	}
}
