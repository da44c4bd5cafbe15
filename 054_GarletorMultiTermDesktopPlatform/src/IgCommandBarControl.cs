/*
 * Hosts a WinForms Control inside an Infragistics ControlContainerTool. Name, width and spring are
 * kept in fields until Create. Create ensures a shared tool exists in the manager under TypedId,
 * inserts an instance into the collection and applies the stored values to it. Enabled changes are
 * copied straight onto the hosted control.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
	internal class IgCommandBarControl : AbstractCommandBarItem, ICommandBarControl
	{
		private readonly Control _control;
		private string _name;
		/// <summary>
		/// Only stored. Create never passes it to the tool.
		/// </summary>
		private bool _autoSize;
		private bool _spring;
		private int _width;
		private ControlContainerTool _lazyControlContainer;

		public IgCommandBarControl(string id, string name, Control control)
			: base(id)
		{
			_name = name;
			_control = control;
			// The control starts with the wrapper's Enabled state.
			_control.Enabled = Enabled;
			
		}

		public string Name
		{
			get { return _name; }
            set
            {
                _name = value;
                if (_lazyControlContainer != null)
                {
                    _lazyControlContainer.InstanceProps.Caption = Name;
                }
            }
		}

		public bool AutoSize
		{
			get { return _autoSize; }
            set
            {
                _autoSize = value;
            }
		}

		public bool Spring
		{
			get { return _spring; }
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
			get
			{
				// After Create, the instance's real width is returned, which may differ from the
				// stored value.
				if (_lazyControlContainer == null)
				{
					return _width;
				}
				return _lazyControlContainer.InstanceProps.Width;
			}
			set
			{
				_width = value;
				if (_lazyControlContainer != null)
				{
					_lazyControlContainer.InstanceProps.Width = _width;
				}
			}
		}

		public Control Control
		{
			get { return _control; }
		}

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			IgCommandBarItemCollection igNativeCommandBarItemCollection = (IgCommandBarItemCollection) nativeCommandBarItemCollection;
			UltraToolbarsManager manager = igNativeCommandBarItemCollection.Manager;
			// The shared tool is added only once. Each collection then gets its own instance
			// inserted below.
			if (manager.Tools.IndexOf(TypedId) == -1)
			{
				manager.Tools.Add(new ControlContainerTool(TypedId));
			}
			if (igNativeCommandBarItemCollection.Tools.IndexOf(TypedId) == -1)
			{
				_lazyControlContainer =
					(ControlContainerTool) igNativeCommandBarItemCollection.Tools.InsertTool(index, TypedId);
				_lazyControlContainer.InstanceProps.Caption = Name;
				_lazyControlContainer.Control = _control;
				_lazyControlContainer.InstanceProps.MinimumSizeOnRibbon = RibbonToolSize.Normal;
				_lazyControlContainer.InstanceProps.PreferredSizeOnRibbon = RibbonToolSize.Normal;
				// Zero means "unset" and leaves the tool's own default width.
				if (_width != 0)
				{
					_lazyControlContainer.InstanceProps.Width = _width;
				}
				_lazyControlContainer.SharedProps.Spring = _spring;
			}
		}

		public override void Dispose()
		{
			if (_lazyControlContainer != null)
			{
				_lazyControlContainer.Dispose();
				_lazyControlContainer = null;
			}
		}

		protected override void OnEnabledChanged()
		{
			_control.Enabled = Enabled;
			base.OnEnabledChanged();
		}
    }
}
