// Stand-in for the event arguments and handlers of Infragistics' Infragistics.Win.UltraWinToolbars.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
	public delegate void AfterToolEnterEditModeEventHandler(object sender, AfterToolEnterEditModeEventArgs e);
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);
	public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
	public delegate void GalleryToolItemEventHandler(object sender, GalleryToolItemEventArgs e);

	public class ToolEventArgs : EventArgs
	{
		public ToolEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class ToolDropdownEventArgs : ToolEventArgs
	{
		public ToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class BeforeToolDropdownEventArgs : ToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool)
		{
		}

		public bool Cancel { get; set; }
	}

	public class AfterToolEnterEditModeEventArgs : ToolEventArgs
	{
		public AfterToolEnterEditModeEventArgs(ToolBase tool) : base(tool)
		{
		}
	}

	public class ToolKeyEventArgs : KeyEventArgs
	{
		public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(keyData)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; }
	}

	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs
	{
	}

	public class ToolbarModifiedEventArgs : EventArgs
	{
		public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType toolbarChangeType)
		{
			Toolbar = toolbar;
			ToolbarChangeType = toolbarChangeType;
		}

		public UltraToolbar Toolbar { get; }

		public ToolbarChangeType ToolbarChangeType { get; }
	}

	public class GalleryToolItemEventArgs : EventArgs
	{
		public GalleryToolItemEventArgs(PopupGalleryTool galleryTool, GalleryToolItem item)
		{
			GalleryTool = galleryTool;
			Item = item;
		}

		public PopupGalleryTool GalleryTool { get; }

		public GalleryToolItem Item { get; }
	}
}
