/*
 * Presents a text label on an Infragistics toolbar. Caption, tooltip, icon, sizing mode and width
 * are kept in fields, so they can be set before the native LabelTool exists. Each setter stores
 * its value and, once Create has attached _label, also pushes it to the tool. Create registers a
 * shared LabelTool under TypedId with the manager, then inserts an instance into the given
 * collection and applies the stored state. Dispose releases that instance and clears _label, after
 * which setters only store.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Platform.UI
{
	internal class IgCommandBarLabel : AbstractCommandBarItem, ICommandBarLabel
	{
		private string _text;
		private string _toolTipText;
		private Icon _icon;
		private CommandBarLabelSizingMode _sizingMode;
		/// <summary>
		/// This width is used until the tool exists; Create applies it only when it is non-zero.
		/// </summary>
		private int _width = 100;
		private LabelTool _label;

		public IgCommandBarLabel(string id)
			: base(id)
		{ }

		public event EventHandler Click;
		public event EventHandler DoubleClick;

		public string Text
		{
			get => _text;
			set
			{
				_text = value;

				if (_label != null)
				{
					_label.SharedProps.Caption = value;
					// In Fixed mode the width follows the caption: a new caption changes
					// MinimumSize, so the width is reset to it.
					if (_sizingMode == CommandBarLabelSizingMode.Fixed)
					{
						Width = _label.MinimumSize.Width;
					}
				}
			}
		}

		public string ToolTipText
		{
			get => _toolTipText;
			set
			{
				_toolTipText = value;
				if (_label != null)
				{
					_label.SharedProps.ToolTipText = value;
				}
			}
		}

		public Icon Icon
		{
			get => _icon;
			set
			{
				_icon = value;
				if (_label != null)
				{
					UpdateIcon();
				}
			}
		}

		public CommandBarLabelSizingMode SizingMode
		{
			get => _sizingMode;
			set
			{
				_sizingMode = value;
				if (_label != null)
				{
					// Expanding maps to Spring, which lets the label take up spare toolbar space;
					// every other mode turns Spring off.
					if (_sizingMode == CommandBarLabelSizingMode.Expanding)
					{
						_label.InstanceProps.Spring = DefaultableBoolean.True;
					}
					else
					{
						_label.InstanceProps.Spring = DefaultableBoolean.False;
					}
					if (_sizingMode == CommandBarLabelSizingMode.Fixed)
					{
						Width = _label.MinimumSize.Width;
					}
				}
			}
		}

		public int Width
		{
			// Before Create this returns the stored value; afterwards it reads the live instance
			// width, which Fixed mode may have overwritten.
			get => _label == null ? _width : _label.InstanceProps.Width;
			set
			{
				_width = value;
				if (_label != null)
				{
					_label.InstanceProps.Width = _width;
				}
			}
		}

		protected override void OnEnabledChanged()
		{
			base.OnEnabledChanged();

			if (_label != null)
			{
				_label.SharedProps.Enabled = Enabled;
			}
		}

		#region INativeControl Members

		public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
		{
			IgCommandBarItemCollection collection = (IgCommandBarItemCollection)nativeCommandBarItemCollection;
			// The root tool is shared by TypedId across the manager, so it is created only once,
			// and the caption and tooltip set here are its shared defaults.
			if (!collection.Manager.Tools.Exists(TypedId))
			{
				LabelTool label = new LabelTool(TypedId);
				label.SharedProps.Caption = Text;
				label.SharedProps.ToolTipText = ToolTipText;
				label.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
				collection.Manager.Tools.Add(label);
			}
			// Nothing happens if this collection already holds an instance, so a repeated Create
			// neither duplicates it nor rebinds _label.
			if (collection.Tools.IndexOf(TypedId) == -1)
			{
				_label = (LabelTool)collection.Tools.InsertTool(index, TypedId);
				_label.InstanceProps.Tag = this;
				if (_sizingMode == CommandBarLabelSizingMode.Expanding)
				{
					_label.InstanceProps.Spring = DefaultableBoolean.True;
				}
				else
				{
					_label.InstanceProps.Spring = DefaultableBoolean.False;
				}
				_label.SharedProps.Enabled = Enabled;
				_label.InstanceProps.AppearancesSmall.Appearance.TextHAlign = HAlign.Left;
				_label.InstanceProps.AppearancesSmall.Appearance.TextVAlign = VAlign.Middle;
				UpdateIcon();
				// A stored width of zero keeps the tool's own width. Fixed mode then replaces any
				// stored width with the caption's minimum, so a stored 100 becomes whatever the
				// caption needs.
				if (_width != 0)
				{
					_label.InstanceProps.Width = _width;
				}
				if (_sizingMode == CommandBarLabelSizingMode.Fixed)
				{
					Width = _label.MinimumSize.Width;
				}
			}
		}

		private void UpdateIcon()
		{
			// Callers only reach this once _label is set. Small and large appearances get 16- and
			// 32-pixel bitmaps, and a null icon clears both.
			if (_icon != null)
			{
				_label.InstanceProps.AppearancesSmall.Appearance.Image = IconUtil.IconToBitmap(_icon, 16, 16);
				_label.InstanceProps.AppearancesLarge.Appearance.Image = IconUtil.IconToBitmap(_icon, 32, 32);
			}
			else
			{
				_label.InstanceProps.AppearancesSmall.Appearance.Image = null;
				_label.InstanceProps.AppearancesLarge.Appearance.Image = null;
			}
		}

		#endregion

		public override void Dispose()
		{
			if (_label != null)
			{
				_label.Dispose();
				_label = null;
			}
		}
	}
}
