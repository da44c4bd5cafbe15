namespace Garletor.Platform.UI.FlagsControls.SelectAware
{
	using System.ComponentModel;
	using Garletor.Core.Globalization;
	using Garletor.Desktop.Common;

	/// <summary>
	/// A language's flag in a list the user picks from: whether it is picked, whether it can be, and its place among
	/// the picked ones.
	/// </summary>
	public class SelectableFlag : Flag, ISelectableFlag
	{
		private bool _isSelected;
		private bool _isEnabled = true;
		private int _sequence = -1;

		public SelectableFlag(Language language, FlagCategory category)
			: base(language, category)
		{
		}

		/// <summary>
		/// The flag of a language in no category.
		/// </summary>
		public SelectableFlag(Language language)
			: this(language, null)
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsSelected
		{
			get { return _isSelected; }
			set { SetValue(ref _isSelected, value, nameof(IsSelected)); }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { SetValue(ref _isEnabled, value, nameof(IsEnabled)); }
		}

		public int Sequence
		{
			get { return _sequence; }
			set { SetValue(ref _sequence, value, nameof(Sequence)); }
		}

		private void SetValue<T>(ref T field, T value, string propertyName)
		{
			if (Equals(field, value))
			{
				return;
			}

			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
