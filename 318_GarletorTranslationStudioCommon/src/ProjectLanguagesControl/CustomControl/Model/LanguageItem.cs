using System.ComponentModel;
using Garletor.Desktop.Common;
using Garletor.MultiSelectComboBox.API;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model
{
	/// <summary>
	/// A language the languages picker lists: its code and name from its flag, the group it is listed under, whether
	/// it can be picked and its place among the picked languages.
	/// </summary>
	public class LanguageItem : INotifyPropertyChanged
	{
		private readonly IFlag _flag;
		private bool _isEnabled = true;
		private int _sequence = -1;

		public LanguageItem(IFlag flag, LanguageItemGroup group)
		{
			_flag = flag;
			Group = group;
		}

		/// <summary>
		/// A language listed under no group (a file's language).
		/// </summary>
		public LanguageItem(IFlag flag)
			: this(flag, null)
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string IsoCode => _flag?.IsoCode;

		public string Name => _flag?.Name;

		public IItemGroup Group { get; }

		public bool IsEnabled
		{
			get => _isEnabled;
			set
			{
				if (_isEnabled != value)
				{
					_isEnabled = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
				}
			}
		}

		/// <summary>
		/// The item's place among the picked languages, from 1; -1 when it is not picked.
		/// </summary>
		public int Sequence
		{
			get => _sequence;
			set
			{
				if (_sequence != value)
				{
					_sequence = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Sequence)));
				}
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
