using System;
using System.Xml;
using System.Xml.Serialization;

namespace Drarovex.Groupware.DataObjects
{
	/// <summary>
	/// The settings for the XTranslate dialog.
	/// </summary>
	public class XTranslateSettingsOptions : ICloneable
	{
		/// <summary>
		/// Gets or sets the RestoreSourceForNotTransferredUnits.
		/// </summary>
		[XmlAttribute]
		public bool RestoreSourceForNotTransferredUnits
		{
			get { return _restoreSourceForNotTransferredUnits; }
			set
			{
				// for booleans there are only 2 states, made this explicit
				// so we don't have to check for null in the Equals(object obj)
				// method.
				if (!_restoreSourceForNotTransferredUnits.Equals(value))
				{
					// Changed is raised only when the stored value actually differs, so assigning
					// the same value again notifies nobody.
					_restoreSourceForNotTransferredUnits = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or set IgnoreDisplayFormatting.
		/// </summary>
		[XmlAttribute]
		public bool IgnoreDisplayFormatting
		{
			get { return _ignoreDisplayFormatting; }
			set
			{
				// for booleans there are only 2 states, made this explicit
				// so we don't have to check for null in the Equals(object obj)
				// method.
				if (!_ignoreDisplayFormatting.Equals(value))
				{
					_ignoreDisplayFormatting = value;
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
			// A direct cast: a null argument throws NullReferenceException when its fields are
			// read, and an argument of another type throws InvalidCastException, rather than
			// either returning false.
			var otherXTranslateSettingsOptions = (XTranslateSettingsOptions) obj;
			return _ignoreDisplayFormatting.Equals(otherXTranslateSettingsOptions._ignoreDisplayFormatting) &&
				_restoreSourceForNotTransferredUnits.Equals(otherXTranslateSettingsOptions._restoreSourceForNotTransferredUnits);
		}

		public override int GetHashCode()
		{
			// Falls back to the reference-based hash, so two instances that Equals reports as
			// equal still hash differently; as a dictionary key an instance is found again only
			// through itself.
			return base.GetHashCode();
		}

		public virtual object Clone()
		{
			// Shallow copy that also copies the Changed delegate, so handlers subscribed to the
			// original are raised by the clone as well.
			return (XTranslateSettingsOptions) MemberwiseClone();
		}

		protected virtual void OnChanged()
		{
			// make a copy to prevent potential NullReferenceException
			var handler = Changed;
			// Handlers run synchronously on the thread that called the setter, before the setter
			// returns.
			handler?.Invoke(this, EventArgs.Empty);
		}

		private void ChildChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private bool _restoreSourceForNotTransferredUnits;
		private bool _ignoreDisplayFormatting;
		private EventHandler _childChangedEventHandler;
	}
}
