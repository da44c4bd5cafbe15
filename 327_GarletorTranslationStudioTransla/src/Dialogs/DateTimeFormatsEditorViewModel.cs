/*
 * View model for the date/time formats dialog. It holds the resource type, language, format
 * specifiers, accepted pattern types, and two string lists: the defaults and the editable working
 * formats. The working list is seeded from the defaults the first time defaults arrive while it is
 * still null. The reset command replaces it with a new list built from the defaults.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	public class DateTimeFormatsEditorViewModel : ViewModelBase
	{

		#region Constructors

		public DateTimeFormatsEditorViewModel()
		{		
			ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
			// Short dates are the accepted pattern type unless a caller sets AcceptedPatternTypes.
			AcceptedPatternTypes = DateTimePatternType.ShortDate;
		}

		#endregion

		#region Properties

		public DateTimePatternType AcceptedPatternTypes
		{
			get { return Get(() => AcceptedPatternTypes); }
			set { Set(() => AcceptedPatternTypes, value); }
		}

		public List<string> DefaultFormats
		{
			get { return Get(() => DefaultFormats); }
			set
			{
				// Seeding happens only when Set reports a change and Formats is still null. If a
				// caller assigns Formats before DefaultFormats, the caller's list is kept. In the
				// opposite order, Formats starts as a copy of the defaults.
				if (Set(() => DefaultFormats, value))
				{
					if(Formats == null)
					{
						ResetToDefaults();
					}
				}
			}
		}

		public ICommand ResetToDefaultsCommand { get; }

		public List<string> Formats
		{
			get { return Get(() => Formats); }
			set { Set(() => Formats, value); }
		}

		public LanguageResourceType ResourceType
		{
			get { return Get(() => ResourceType); }
			internal set { Set(() => ResourceType, value); }
		}

		[DependsUpon("ResourceType")]
		public string Title
		{
			// The enum name goes into a resource key. For Abbreviations the key is
			// "LanguageResourceType_Abbreviations_EditWindowTitle". ResourceManager.GetString
			// returns null when no such key exists.
			get { return StringResources.ResourceManager.GetString(string.Format("LanguageResourceType_{0}_EditWindowTitle", ResourceType)); }
		}

		public CultureInfo Language
		{
			get { return Get(() => Language); }
			internal set { Set(() => Language, value); }
		}

		public IEnumerable<DateTimeFormatSpecifier> FormatSpecifiers
		{
			get { return Get(() => FormatSpecifiers); }
			internal set { Set(() => FormatSpecifiers, value); }
		}

		#endregion

		#region Members
		private void ResetToDefaults()
		{
			// A new list is built so edits to Formats never touch the DefaultFormats list itself.
			var clonedFormats = new List<string>(DefaultFormats?.Count ?? 0);
			DefaultFormats.ForEach(item => clonedFormats.Add(item.ToString()));
			Formats = clonedFormats;
		}

		#endregion
	}
}
