/*
 * Presents a public integration action as a platform command-bar IAction. Most properties and
 * Execute forward to the inner action, and its property-change notifications are re-raised with
 * the adaptor as sender. Styling values are fixed: empty colors and no bold. Initializing the
 * inner action waits until the studio window has initialized.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System.Drawing;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class InternalActionAdaptor : IAction
	{
		private readonly IStudioWindow _studioWindow;

		public InternalActionAdaptor(Extensions.Internal.IAction action, IStudioWindow studioWindow)
		{
			InnerAction = action;
			_studioWindow = studioWindow;
			// The subscription is made in the constructor, so change notifications flow from the
			// moment the adaptor exists, even before Init runs.
			InnerAction.PropertyChanged += InnerAction_PropertyChanged;
		}

		private void InnerAction_PropertyChanged(object sender, Extensions.Internal.ActionPropertyChangedEventArgs e)
		{
			// The sender becomes this adaptor rather than the inner action, and only the changed
			// property list is carried into the platform event args; with no subscribers nothing
			// is raised.
			PropertyChanged?.Invoke(this, new Garletor.Platform.Interfaces.CommandBars.ActionPropertyChangedEventArgs(e.Properties));
		}

		private Extensions.Internal.IAction InnerAction { get; set; }

		#region Garletor.Desktop.Platform.CommandBars.IAction
		public event EventHandler<Garletor.Platform.Interfaces.CommandBars.ActionPropertyChangedEventArgs> PropertyChanged;

		public string Id => InnerAction.Id;

		public string Text => InnerAction.Text;

		public string ToolTipText => InnerAction.ToolTipText;

		public Icon Icon => InnerAction.Icon;

		public bool Enabled => InnerAction.Enabled;

		public bool Available => InnerAction.Available;

		public ActionStyle Style => InnerAction.Style;

		/// <summary>
		/// The platform's Size maps to the inner action's DisplaySize.
		/// </summary>
		public ActionSize Size => InnerAction.DisplaySize;

		/// <summary>
		/// Color.Empty for all three colors, together with Bold false, leaves styling to the
		/// command bar's defaults.
		/// </summary>
		public Color FontColor => Color.Empty;

		public Color BackgroundColor => Color.Empty;

		public Color HoverBackgroundColor => Color.Empty;

		public bool Bold => false;

		public bool Checked
		{
			get { return InnerAction.Checked; }
			set { InnerAction.Checked = value; }
		}

		public string ActionGroup => InnerAction.ActionGroup;

		public void Init()
		{
			// If the window is already initialized the inner action initializes at once; otherwise
			// a handler runs Initialize when Initialized fires, so the inner action is not
			// initialized before the window is.
			if (_studioWindow.IsInitialized)
			{
				InnerAction.Initialize();
			}
			else
			{
				_studioWindow.Initialized += (sender, args) => InnerAction.Initialize();
			}
		}

		public void Execute()
		{
			InnerAction.Execute();
		}
		#endregion
	}
}
