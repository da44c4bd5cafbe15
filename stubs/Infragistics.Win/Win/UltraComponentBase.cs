// Stand-in for Infragistics' Infragistics.Win.UltraComponentBase and UltraControlBase: the bases of the
// components and controls, with the property-change notice they raise and the draw/creation filters they keep.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	public class PropertyChangedEventArgs : EventArgs
	{
		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			ChangeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get; }
	}

	public abstract class UltraComponentBase : Component, ISupportInitialize
	{
		protected UltraComponentBase()
		{
		}

		protected UltraComponentBase(IContainer container)
		{
			container?.Add(this);
		}

		public string SettingsKey { get; set; }

		public IUIElementDrawFilter DrawFilter { get; set; }

		public IUIElementCreationFilter CreationFilter { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropChange(object propId, PropChangeInfo trigger = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}
	}

	public abstract class UltraControlBase : Control, ISupportInitialize
	{
		private ControlUIElementBase _uiElement;

		/// <summary>The root of the control's element tree.</summary>
		public ControlUIElementBase UIElement => _uiElement ?? (_uiElement = new ControlUIElementBase(this));

		public IUIElementDrawFilter DrawFilter { get; set; }

		public IUIElementCreationFilter CreationFilter { get; set; }

		public string StyleSetName { get; set; }

		public string SettingsKey { get; set; }

		public bool UseAppStyling { get; set; } = true;

		public DefaultableBoolean UseOsThemes { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropChange(object propId, PropChangeInfo trigger = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}
	}
}
