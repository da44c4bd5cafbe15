/*
 * Hosts a WinForms Control on the toolbar through a ControlContainerTool. The constructor takes
 * the control and copies Enabled to it. Create registers a shared container tool once per TypedId,
 * then inserts an instance that carries the control and the cached name, width and spring. After
 * that, setters update the instance directly.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarControl : AbstractCommandBarItem, ICommandBarControl
	{
		/// <summary>
		/// Null before Create and after Dispose; setters check it before writing to the tool.
		/// </summary>
		private ControlContainerTool _lazyControlContainer;
		private bool _spring;
		private int _width;
		private string _name;

		public IgCommandBarControl(string id, string name, Control control)
			: base(id)
		{
			_name = name;
			Control = control;
			Control.Enabled = Enabled;
		}

		#region Implementation of ICommandBarControl

		public string Name
		{
			get => _name;
			set
			{
				_name = value;
				if (_lazyControlContainer != null)
				{
					_lazyControlContainer.InstanceProps.Caption = Name;
				}
			}
		}

		public bool AutoSize { get; set; }

		public bool Spring
		{
			get => _spring;
			set
			{
				_spring = value;
				if (_lazyControlContainer != null)
				{
					_lazyControlContainer.SharedProps.Spring = _spring;
				}
			}
		}

		public int Width
		{
			// Once the tool exists, width is read from the tool instance rather than from the
			// cached value.
			get => _lazyControlContainer?.InstanceProps.Width ?? _width;
			set
			{
				_width = value;
				if (_lazyControlContainer != null)
				{
					_lazyControlContainer.InstanceProps.Width = _width;
				}
			}
		}

		public Control Control { get; }

		#endregion

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			var igItemCollection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;

			var manager = igItemCollection.Manager;
			if (manager.Tools.IndexOf(TypedId) == -1)
			{
				manager.Tools.Add(new ControlContainerTool(TypedId));
			}

			if (igItemCollection.Tools.IndexOf(TypedId) == -1)
			{
				_lazyControlContainer = (ControlContainerTool)igItemCollection.Tools.InsertTool(index, TypedId);
				_lazyControlContainer.InstanceProps.Caption = Name;
				_lazyControlContainer.Control = Control;
				_lazyControlContainer.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Normal;
				_lazyControlContainer.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Normal;

				// A width of zero or less leaves the tool's own width unchanged.
				if (_width > 0)
				{
					_lazyControlContainer.InstanceProps.Width = _width;
				}

				_lazyControlContainer.SharedProps.Spring = _spring;
			}
		}

		public override void Dispose()
		{
			_lazyControlContainer?.Dispose();
			_lazyControlContainer = null;
		}

		protected override void OnEnabledChanged()
		{
			// The control is updated before the base class raises its change handling.
			Control.Enabled = Enabled;
			base.OnEnabledChanged();
		}
	}
}
