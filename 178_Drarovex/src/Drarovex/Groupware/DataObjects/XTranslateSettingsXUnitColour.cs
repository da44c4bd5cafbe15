using System;
using System.Xml;
using System.Xml.Serialization;



namespace Drarovex.Groupware.DataObjects
{
	/// <summary>
	/// The settings for the XTranslate dialog.
	/// </summary>
	public class XTranslateSettingsXUnitColour : ICloneable
	{
		/// <summary>
		/// Gets or sets Enable.
		/// </summary>
		[XmlAttribute]
		public bool Enable
		{
			get { return _enable; }
			set
			{
				// for booleans there are only 2 states, made this explicit so
				// we don't have to check for null in the Equals(object obj)
				// method.
				if (!_enable.Equals(value))
				{
					// Changed is raised only on a real change, so setting the current value again
					// raises no event.
					_enable = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets Colour.
		/// </summary>
		[XmlAttribute]
		public int Colour
		{
			get { return _colour; }
			set
			{
				if ( !_colour.Equals(value) )
				{
					_colour = value;
					OnChanged();
				}
			}
		}

		private EventHandler ChildChangedEventHandler
		{
			get
			{
				if (_childChangedEventHandler == null)
				{
					// because it's a private property we can initialize
					_childChangedEventHandler = ChildChanged;
				}
				return _childChangedEventHandler;
			}
		}

		/// <summary>
		/// Event declaration.
		/// </summary>
		public event EventHandler Changed;

		public override bool Equals(object obj)
		{
			// The cast throws on null or on an object of another type instead of returning false.
			var otherXTranslateSettingsXUnitColour = (XTranslateSettingsXUnitColour) obj;
			return _colour.Equals(otherXTranslateSettingsXUnitColour._colour) &&
				_enable.Equals(otherXTranslateSettingsXUnitColour._enable);
		}

		public override int GetHashCode()
		{
			// Reference-based hash, which disagrees with the value-based Equals; two equal
			// instances can hash differently.
			return base.GetHashCode();
		}

		public virtual object Clone()
		{
			// Shallow copy, so the clone keeps the original's Changed subscribers as well as its
			// values.
			return (XTranslateSettingsXUnitColour)MemberwiseClone();
		}

		protected virtual void OnChanged()
		{
			// make a copy to prevent potential NullReferenceException
			var handler = Changed;
			handler?.Invoke(this, EventArgs.Empty);
		}

		private void ChildChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private bool _enable;
		private int _colour;
		private EventHandler _childChangedEventHandler;
	}
}
