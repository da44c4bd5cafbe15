using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	/// <summary>
	/// A filter of a language direction's maintenance searches, under its name. It remembers the name and
	/// expression it was last saved with, so that edits since then (<see cref="IsDirty"/>) can be reverted.
	/// </summary>
	internal class NamedTmFilter : INamedTmFilter
	{
		private string _name;
		private FilterExpression _expression;
		private bool _isDirty;
		private string _savedName;
		private FilterExpression _savedExpression;

		public NamedTmFilter(string name, FilterExpression expression)
		{
			_name = name;
			_expression = expression;
		}

		public event EventHandler NameChanged;

		public event EventHandler ExpressionChanged;

		public event EventHandler IsDirtyChanged;

		public string Name
		{
			get { return _name; }
			set
			{
				if (_name == value)
				{
					return;
				}
				_name = value;
				NameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public FilterExpression Expression
		{
			get { return _expression; }
			set
			{
				if (ReferenceEquals(_expression, value))
				{
					return;
				}
				_expression = value;
				ExpressionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public virtual bool IsReadOnly => false;

		public bool IsDirty
		{
			get { return _isDirty; }
			set
			{
				if (_isDirty == value)
				{
					return;
				}
				_isDirty = value;
				IsDirtyChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool HasSavedState { get; private set; }

		/// <summary>
		/// Records the current name and expression as the saved ones and clears <see cref="IsDirty"/>.
		/// </summary>
		public void MarkSaved()
		{
			_savedName = _name;
			_savedExpression = _expression;
			HasSavedState = true;
			IsDirty = false;
		}

		/// <summary>
		/// Puts back the name and expression last saved; false when the filter was never saved.
		/// </summary>
		public bool RevertToSaved()
		{
			if (!HasSavedState)
			{
				return false;
			}
			Name = _savedName;
			Expression = _savedExpression;
			IsDirty = false;
			return true;
		}

		public override string ToString()
		{
			return _name;
		}
	}
}
