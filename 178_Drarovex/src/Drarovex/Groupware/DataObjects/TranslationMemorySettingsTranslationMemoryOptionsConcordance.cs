using System;
using System.Xml;
using System.Xml.Serialization;


namespace Drarovex.Groupware.DataObjects
{
	/// <summary>
	/// Wrapper for user settings.
	/// </summary>
	public class TranslationMemorySettingsTranslationMemoryOptionsConcordance : ICloneable
	{
		/// <summary>
		/// Gets or sets MinMatchValue.
		/// </summary>
		[XmlAttribute]
		public int MinMatchValue
		{
			get { return _minMatchValue; }
			set
			{
				if (!_minMatchValue.Equals(value))
				{
					// As with every setter here, Changed is raised only when the stored value
					// actually differs.
					_minMatchValue = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets MaxHits.
		/// </summary>
		[XmlAttribute]
		public int MaxHits
		{
			get { return _maxHits; }
			set
			{
				if (!_maxHits.Equals(value))
				{
					_maxHits = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets ReferenceTM.
		/// </summary>
		[XmlAttribute]
		public string ReferenceTM
		{
			get { return _referenceTM; }
			set
			{
				// Null-aware change test: null to null counts as no change, and null to a value or
				// a value to null counts as a change. The comparison is ordinal and
				// case-sensitive, so "A" to "a" raises Changed.
				if ( (_referenceTM == null && value != null) ||
					 (_referenceTM != null && ( !_referenceTM.Equals(value))) )
				{
					_referenceTM = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets SearchFirstInReferenceTM.
		/// </summary>
		[XmlAttribute]
		public bool SearchFirstInReferenceTM
		{
			get { return _searchFirstInReferenceTM; }
			set
			{
				// for booleans there are only 2 states, made this explicit
				// so we don't have to check for null in the Equals(object obj)
				// method.
				if (!_searchFirstInReferenceTM.Equals(value))
				{
					_searchFirstInReferenceTM = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets ApplyCurrentFilterSettings.
		/// </summary>
		[XmlAttribute]
		public bool ApplyCurrentFilterSettings
		{
			get { return _applyCurrentFilterSettings; }
			set
			{
				// for booleans there are only 2 states, made this explicit
				// so we don't have to check for null in the Equals(object obj)
				// method.
				if (!_applyCurrentFilterSettings.Equals(value))
				{
					_applyCurrentFilterSettings = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets DisplayTUInformation.
		/// </summary>
		[XmlAttribute]
		public bool DisplayTUInformation
		{
			get { return _displayTUInformation; }
			set
			{
				// for booleans there are only 2 states, made this explicit
				// so we don't have to check for null in the Equals(object obj)
				// method.
				if (!_displayTUInformation.Equals(value))
				{
					_displayTUInformation = value;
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
			// A null argument throws NullReferenceException and an argument of another type throws
			// InvalidCastException; neither returns false.
			var otherTranslationMemorySettingsTranslationMemoryOptionsConcordance = (TranslationMemorySettingsTranslationMemoryOptionsConcordance) obj;
			return _displayTUInformation.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._displayTUInformation) &&
				_applyCurrentFilterSettings.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._applyCurrentFilterSettings) &&
				_searchFirstInReferenceTM.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._searchFirstInReferenceTM) &&
				((_referenceTM == null &&
				  otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._referenceTM == null) ||
				  (_referenceTM != null &&
				   _referenceTM.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._referenceTM))) &&
				_maxHits.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._maxHits) &&
				_minMatchValue.Equals(otherTranslationMemorySettingsTranslationMemoryOptionsConcordance._minMatchValue);
		}

		public override int GetHashCode()
		{
			// Reference-based hash, not derived from the six compared fields, so equal instances
			// can land in different hash buckets.
			return base.GetHashCode();
		}

		public virtual object Clone()
		{
			// Shallow copy: ReferenceTM is shared, which is harmless since strings are immutable,
			// but the Changed subscribers are carried over too, so a change on the clone notifies
			// the original's listeners.
			return (TranslationMemorySettingsTranslationMemoryOptionsConcordance)MemberwiseClone();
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

		private int _minMatchValue;
		private int _maxHits;
		private string _referenceTM;
		private bool _searchFirstInReferenceTM;
		private bool _applyCurrentFilterSettings;
		private bool _displayTUInformation;
		private EventHandler _childChangedEventHandler;
	}
}
