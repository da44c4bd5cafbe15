using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.UI
{
	/// <summary>
	/// The window shown while the application starts: its picture, with the start-up messages the
	/// platform publishes written beneath it. Events may be published on any thread; they are
	/// handled on the window's own.
	/// </summary>
	public class SplashScreen : Form, ISplashScreen
	{
		private readonly PictureBox _pictureBox;
		private readonly Label _messageLabel;

		public SplashScreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			BackColor = Color.White;

			_pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage };
			_messageLabel = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 8, 0) };
			Controls.Add(_pictureBox);
			Controls.Add(_messageLabel);

			FormClosed += (sender, e) => CloseTriggered = true;
		}

		/// <summary>
		/// The picture shown; the window takes its size, with room for the message line beneath it.
		/// </summary>
		public Image Image
		{
			get => _pictureBox.Image;
			set
			{
				_pictureBox.Image = value;
				if (value != null)
				{
					ClientSize = new Size(value.Width, value.Height + _messageLabel.Height);
				}
			}
		}

		/// <summary>
		/// The message shown beneath the picture.
		/// </summary>
		public string Message => _messageLabel.Text;

		/// <summary>
		/// True once the window was closed, by the application or by the start itself ending.
		/// </summary>
		public bool CloseTriggered { get; private set; }

		Form ISplashScreen.Form => this;

		/// <summary>
		/// Shows the window and draws it at once, before the start's work blocks the thread.
		/// </summary>
		public void StartSplashScreen()
		{
			Show();
			Refresh();
		}

		/// <summary>
		/// Follows the platform's start-up: shows the messages it publishes, hides when it is done
		/// and shows again when asked.
		/// </summary>
		public void RegisterEvents(IEventAggregator eventAggregator)
		{
			eventAggregator.GetEvent<DisplayMessageOnSplashScreenEvent>().Subscribe(e => OnWindowThread(() =>
			{
				_messageLabel.Text = e.Text;
				_messageLabel.Refresh();
			}));
			eventAggregator.GetEvent<HideSplashScreenEvent>().Subscribe(e => OnWindowThread(Hide));
			eventAggregator.GetEvent<ShowSplashScreenEvent>().Subscribe(e => OnWindowThread(Show));
		}

		private void OnWindowThread(Action action)
		{
			if (IsDisposed || CloseTriggered)
			{
				return;
			}

			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}
	}
}
