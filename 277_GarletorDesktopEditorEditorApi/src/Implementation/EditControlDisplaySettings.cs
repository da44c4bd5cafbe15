/*
 * Holds the colours, flags, tag looks and formatting groups an edit control draws with, and moves
 * them between these properties and one settings group of a settings bundle. The constructor and
 * PopulateFromSettingsBundle both start from SetDefaults, so a value the group lacks keeps its
 * default, and every stored value then overwrites its property. SaveToSettingsBundle writes the
 * same values back under the same ids. Formatting groups are stored as arrays of "name=value"
 * strings, and structure colours as one setting each under a prefixed id. Setters raise nothing;
 * listeners hear of changes only when FireSettingsUpdated is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Colours, tag looks and formatting with which an edit control draws its document. The values
	/// are kept in the settings group "EditControlDisplaySettingsGroup" of a settings bundle;
	/// subclasses keep further values in groups of their own. Controls that draw with these
	/// settings listen to <see cref="SettingsUpdated"/>, which <see cref="FireSettingsUpdated"/>
	/// raises once a batch of changes is complete.
	/// </summary>
	public class EditControlDisplaySettings
	{
		private const string SettingsGroup = "EditControlDisplaySettingsGroup";
		/// <summary>
		/// Ids of the single values in the group; the same id is used by load and save, so renaming
		/// one makes values saved under the old id unreadable and they fall back to their defaults.
		/// </summary>
		private const string SettingDocumentBackgroundColor = "DocumentBackgroundColor";
		private const string SettingDocumentTextColor = "DocumentTextColor";
		private const string SettingActiveSegmentColor = "ActiveSegmentColor";
		private const string SettingSelectedSegmentColor = "SelectedSegmentColor";
		private const string SettingSpellingUnderlineColor = "SpellingUnderlineColor";
		private const string SettingTMPlaceableUnderlineColor = "TMPlaceableUnderlineColor";
		private const string SettingTagFormatHighlightColor = "TagFormatHighlightColor";
		private const string SettingSegmentShadingRatio = "SegmentShadingRatio";
		private const string SettingShowTrackedChanges = "ShowTrackedChanges";
		private const string SettingUseHighContrastThemes = "UseHighContrastThemes";
		private const string SettingAdaptFontSizes = "AdaptFontSizes";
		private const string SettingMinFontSize = "MinFontSize";
		private const string SettingMaxFontSize = "MaxFontSize";
		private const string SettingFileTag = "FileTag";
		private const string SettingInternalTag = "InternalTag";
		private const string SettingLockedContentFormatting = "LockedContentFormatting";
		private const string SettingInformationCommentFormatting = "InformationCommentFormatting";
		private const string SettingWarningCommentFormatting = "WarningCommentFormatting";
		private const string SettingErrorCommentFormatting = "ErrorCommentFormatting";
		/// <summary>
		/// Each structure colour is its own setting whose id is this prefix plus the context type,
		/// e.g. context type "Table" is stored as "StructureInfoColor_Table".
		/// </summary>
		private const string SettingStructureInfoColorPrefix = "StructureInfoColor_";

		/// <summary>
		/// The separator between a formatting item's name and its value in a stored formatting group.
		/// </summary>
		private const char FormattingValueSeparator = '=';

		/// <summary>
		/// Keyed by context type; SetStructureInfoColor never stores Color.Empty, so an entry means
		/// a colour was chosen.
		/// </summary>
		private readonly Dictionary<string, Color> _structureInfoColors = new Dictionary<string, Color>();

		public EditControlDisplaySettings()
		{
			// Gives every property a value, including the tag and formatting objects, so the
			// settings can be used before any bundle is read.
			SetDefaults();
		}

		/// <summary>
		/// Raised by <see cref="FireSettingsUpdated"/> after the settings were changed.
		/// </summary>
		public event EventHandler SettingsUpdated;

		#region Colours

		public Color DocumentBackgroundColor { get; set; }

		public Color DocumentTextColor { get; set; }

		public Color ActiveSegmentColor { get; set; }

		public Color SelectedSegmentColor { get; set; }

		public Color SpellingUnderlineColor { get; set; }

		public Color TMPlaceableUnderlineColor { get; set; }

		public Color TagFormatHighlightColor { get; set; }

		/// <summary>
		/// How strongly alternate segments are shaded, from 0 (not at all) to 20.
		/// </summary>
		public byte SegmentShadingRatio { get; set; }

		#endregion

		#region Display options

		/// <summary>
		/// Whether tracked changes are shown with their revision formatting, or the document is
		/// shown as if they were accepted.
		/// </summary>
		public bool ShowTrackedChanges { get; set; }

		/// <summary>
		/// Set while the system runs a high contrast theme; the control then draws with system colours.
		/// </summary>
		public bool UseHighContrastThemes { get; set; }

		/// <summary>
		/// Only this class and its subclasses set the font size values; SetDefaults takes them from
		/// EditControlFontSizeSettings.
		/// </summary>
		public bool AdaptFontSizes { get; protected set; }

		public int MinFontSize { get; protected set; }

		public int MaxFontSize { get; protected set; }

		#endregion

		#region Tags and formatting

		public TagPaintingProperties FileTagProperties { get; private set; }

		public TagPaintingProperties InternalTagProperties { get; private set; }

		public IFormattingGroup LockedContentFormatting { get; private set; }

		public IFormattingGroup InformationCommentFormatting { get; private set; }

		public IFormattingGroup WarningCommentFormatting { get; private set; }

		public IFormattingGroup ErrorCommentFormatting { get; private set; }

		/// <summary>
		/// Formatting of inserted and removed text; subclasses load and save it in their own groups.
		/// </summary>
		public IFormattingGroup InsertedRevisionFormatting { get; private set; }

		public IFormattingGroup RemovedRevisionFormatting { get; private set; }

		public IFormattingGroup AddedTQAFormatting { get; private set; }

		public IFormattingGroup DeletedTQAFormatting { get; private set; }

		public IFormattingGroup CommentTQAFormatting { get; private set; }

		/// <summary>
		/// Each get builds a new group, so a caller may change the result without touching the
		/// defaults handed out later.
		/// </summary>
		public static FormattingGroup DefaultInsertedRevisionFormatting
		{
			get
			{
				var formatting = new FormattingGroup();
				formatting.Add(new TextColor(Color.FromArgb(128, 0, 0xff)));
				formatting.Add(new Underline());
				return formatting;
			}
		}

		public static FormattingGroup DefaultRemovedRevisionFormatting
		{
			get
			{
				var formatting = new FormattingGroup();
				formatting.Add(new TextColor(Color.FromArgb(128, 0, 0)));
				formatting.Add(new Strikethrough());
				return formatting;
			}
		}

		public static FormattingGroup DefaultAddedTQAFormatting
		{
			get
			{
				// Starts from a fresh inserted-revision group, so the added-text default is that
				// formatting plus a yellow background and follows any change to it; the
				// deleted-text default is built the same way from the removed-revision group.
				FormattingGroup formatting = DefaultInsertedRevisionFormatting;
				formatting.Add(new BackgroundColor(Color.Yellow));
				return formatting;
			}
		}

		public static FormattingGroup DefaultDeletedTQAFormatting
		{
			get
			{
				FormattingGroup formatting = DefaultRemovedRevisionFormatting;
				formatting.Add(new BackgroundColor(Color.Yellow));
				return formatting;
			}
		}

		public static FormattingGroup DefaultCommentTQAFormatting
		{
			get
			{
				var formatting = new FormattingGroup();
				formatting.Add(new TextColor(Color.FromArgb(128, 0, 0)));
				formatting.Add(new BackgroundColor(Color.Yellow));
				return formatting;
			}
		}

		public static FormattingGroup DefaultLockedContentFormatting
		{
			get
			{
				var formatting = new FormattingGroup();
				formatting.Add(new BackgroundColor(Color.FromArgb(0xe6, 0xe6, 0xe6)));
				formatting.Add(new TextColor(Color.FromArgb(0x50, 0x50, 0x50)));
				return formatting;
			}
		}

		#endregion

		#region Structure information colours

		/// <summary>
		/// The colour chosen for a kind of structure context, or Color.Empty when none was chosen.
		/// </summary>
		public Color GetStructureInfoColor(string contextType)
		{
			Color color;
			// A null context type gives Color.Empty instead of being looked up.
			return contextType != null && _structureInfoColors.TryGetValue(contextType, out color) ? color : Color.Empty;
		}

		/// <summary>
		/// Chooses the colour of a kind of structure context; Color.Empty goes back to the default.
		/// </summary>
		public void SetStructureInfoColor(string contextType, Color color)
		{
			if (color == Color.Empty)
			{
				// Removing the entry, rather than storing Color.Empty, lets SaveToSettingsBundle
				// drop the stored setting as well.
				_structureInfoColors.Remove(contextType);
			}
			else
			{
				_structureInfoColors[contextType] = color;
			}
		}

		#endregion

		public void FireSettingsUpdated()
		{
			// With no listeners attached nothing happens.
			SettingsUpdated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reads the settings from the bundle; a value the bundle does not hold keeps its default.
		/// </summary>
		public virtual void PopulateFromSettingsBundle(ISettingsBundle settingsBundle)
		{
			// Resetting first means a value stored by an earlier bundle but missing from this one
			// reverts to its default, and structure colours from before are cleared. The tag and
			// formatting properties also get new objects here, so references taken before this
			// call point to objects that are no longer used.
			SetDefaults();
			ISettingsGroup group = settingsBundle.GetSettingsGroup(SettingsGroup);

			// The current value, just reset to its default, is the fallback when the group holds
			// no value under the id.
			DocumentBackgroundColor = Load(group, SettingDocumentBackgroundColor, DocumentBackgroundColor);
			DocumentTextColor = Load(group, SettingDocumentTextColor, DocumentTextColor);
			ActiveSegmentColor = Load(group, SettingActiveSegmentColor, ActiveSegmentColor);
			SelectedSegmentColor = Load(group, SettingSelectedSegmentColor, SelectedSegmentColor);
			SpellingUnderlineColor = Load(group, SettingSpellingUnderlineColor, SpellingUnderlineColor);
			TMPlaceableUnderlineColor = Load(group, SettingTMPlaceableUnderlineColor, TMPlaceableUnderlineColor);
			TagFormatHighlightColor = Load(group, SettingTagFormatHighlightColor, TagFormatHighlightColor);
			SegmentShadingRatio = Load(group, SettingSegmentShadingRatio, SegmentShadingRatio);
			ShowTrackedChanges = Load(group, SettingShowTrackedChanges, ShowTrackedChanges);
			UseHighContrastThemes = Load(group, SettingUseHighContrastThemes, UseHighContrastThemes);
			AdaptFontSizes = Load(group, SettingAdaptFontSizes, AdaptFontSizes);
			MinFontSize = Load(group, SettingMinFontSize, MinFontSize);
			MaxFontSize = Load(group, SettingMaxFontSize, MaxFontSize);

			// The tag properties read their own values from the same group, keyed from the id
			// given.
			FileTagProperties.PopulateFromSettingsGroup(group, SettingFileTag);
			InternalTagProperties.PopulateFromSettingsGroup(group, SettingInternalTag);

			// Formatting groups are filled in place; each call gets a freshly built default, so
			// the groups never share items with one another.
			LoadFormattingGroupSettings(group, SettingLockedContentFormatting, LockedContentFormatting, DefaultLockedContentFormatting);
			LoadFormattingGroupSettings(group, SettingInformationCommentFormatting, InformationCommentFormatting, DefaultCommentFormatting(Color.FromArgb(0xd9, 0xea, 0xff)));
			LoadFormattingGroupSettings(group, SettingWarningCommentFormatting, WarningCommentFormatting, DefaultCommentFormatting(Color.FromArgb(0xff, 0xf2, 0xb3)));
			LoadFormattingGroupSettings(group, SettingErrorCommentFormatting, ErrorCommentFormatting, DefaultCommentFormatting(Color.FromArgb(0xff, 0xc8, 0xc8)));

			// Structure colours are found by scanning every id in the group for the prefix,
			// ordinal so culture cannot change the match; only ids whose value reads as a colour
			// are taken, keyed by the text after the prefix.
			foreach (string id in group.GetSettingIds())
			{
				Color color;
				if (id.StartsWith(SettingStructureInfoColorPrefix, StringComparison.Ordinal) && group.GetSetting(id, out color))
				{
					_structureInfoColors[id.Substring(SettingStructureInfoColorPrefix.Length)] = color;
				}
			}
		}

		/// <summary>
		/// Writes the settings to the bundle.
		/// </summary>
		public virtual void SaveToSettingsBundle(ISettingsBundle settingsBundle)
		{
			// Properties are read as they stand; nothing is reset before saving.
			ISettingsGroup group = settingsBundle.GetSettingsGroup(SettingsGroup);

			Save(group, SettingDocumentBackgroundColor, DocumentBackgroundColor);
			Save(group, SettingDocumentTextColor, DocumentTextColor);
			Save(group, SettingActiveSegmentColor, ActiveSegmentColor);
			Save(group, SettingSelectedSegmentColor, SelectedSegmentColor);
			Save(group, SettingSpellingUnderlineColor, SpellingUnderlineColor);
			Save(group, SettingTMPlaceableUnderlineColor, TMPlaceableUnderlineColor);
			Save(group, SettingTagFormatHighlightColor, TagFormatHighlightColor);
			Save(group, SettingSegmentShadingRatio, SegmentShadingRatio);
			Save(group, SettingShowTrackedChanges, ShowTrackedChanges);
			Save(group, SettingUseHighContrastThemes, UseHighContrastThemes);
			Save(group, SettingAdaptFontSizes, AdaptFontSizes);
			Save(group, SettingMinFontSize, MinFontSize);
			Save(group, SettingMaxFontSize, MaxFontSize);

			FileTagProperties.SaveToSettingsGroup(group, SettingFileTag);
			InternalTagProperties.SaveToSettingsGroup(group, SettingInternalTag);

			SaveFormattingGroupSettings(group, SettingLockedContentFormatting, LockedContentFormatting);
			SaveFormattingGroupSettings(group, SettingInformationCommentFormatting, InformationCommentFormatting);
			SaveFormattingGroupSettings(group, SettingWarningCommentFormatting, WarningCommentFormatting);
			SaveFormattingGroupSettings(group, SettingErrorCommentFormatting, ErrorCommentFormatting);

			// The ids are copied into a list first because settings are removed while looping. A
			// stored colour whose context type is no longer chosen is removed, so a colour reset
			// to Color.Empty does not come back at the next load.
			foreach (string id in new List<string>(group.GetSettingIds()))
			{
				if (id.StartsWith(SettingStructureInfoColorPrefix, StringComparison.Ordinal)
				    && !_structureInfoColors.ContainsKey(id.Substring(SettingStructureInfoColorPrefix.Length)))
				{
					group.RemoveSetting(id);
				}
			}
			// The chosen colours are written after the removals above, so only those present now
			// remain stored.
			foreach (KeyValuePair<string, Color> entry in _structureInfoColors)
			{
				Save(group, SettingStructureInfoColorPrefix + entry.Key, entry.Value);
			}
		}

		/// <summary>
		/// Fills <paramref name="formatting"/> with the group stored under <paramref name="settingId"/>,
		/// or with a copy of <paramref name="defaultFormatting"/> when none is stored.
		/// </summary>
		protected static void LoadFormattingGroupSettings(ISettingsGroup settingsGroup, string settingId,
		                                                  IFormattingGroup formatting, IFormattingGroup defaultFormatting)
		{
			// Cleared first so stored items replace the group's items instead of adding to them.
			formatting.Clear();
			string[] items;
			// Only a missing or null value falls back to the default; an empty array was stored on
			// purpose and leaves the group empty.
			if (!settingsGroup.GetSetting(settingId, out items) || items == null)
			{
				foreach (KeyValuePair<string, IFormattingItem> item in defaultFormatting)
				{
					// Default items are cloned so later changes to this group do not reach the
					// default object.
					formatting.Add((IFormattingItem)item.Value.Clone());
				}
				return;
			}
			var factory = new FormattingItemFactory();
			foreach (string item in items)
			{
				// The split is at the first separator, so a value may itself hold "=": "A=b=c"
				// gives name "A" and value "b=c". An entry with no separator, or one that starts
				// with it and so has an empty name, is skipped.
				int separator = item.IndexOf(FormattingValueSeparator);
				if (separator > 0)
				{
					formatting.Add(factory.CreateFormattingItem(item.Substring(0, separator), item.Substring(separator + 1)));
				}
			}
		}

		/// <summary>
		/// Stores <paramref name="formatting"/> under <paramref name="settingId"/>, one
		/// "name=value" entry for each item.
		/// </summary>
		protected static void SaveFormattingGroupSettings(ISettingsGroup settingsGroup, string settingId, IFormattingGroup formatting)
		{
			var items = new List<string>();
			foreach (KeyValuePair<string, IFormattingItem> item in formatting)
			{
				// The inverse of the parsing in LoadFormattingGroupSettings: name, separator, then
				// value.
				items.Add(item.Value.FormattingName + FormattingValueSeparator + item.Value.StringValue);
			}
			// Replaces whatever list was stored under the id; an empty group is saved as an empty
			// array, which loading keeps empty rather than defaulted.
			settingsGroup.GetSetting<string[]>(settingId, null).Value = items.ToArray();
		}

		/// <summary>
		/// Resets every value here, the structure colours included, but does not raise
		/// SettingsUpdated.
		/// </summary>
		public void SetDefaults()
		{
			DocumentBackgroundColor = SystemColors.Window;
			DocumentTextColor = SystemColors.WindowText;
			ActiveSegmentColor = Color.FromArgb(0xff, 0xfb, 0xd6);
			SelectedSegmentColor = Color.FromArgb(0xd6, 0xe4, 0xf7);
			SpellingUnderlineColor = Color.Red;
			TMPlaceableUnderlineColor = Color.Blue;
			TagFormatHighlightColor = Color.FromArgb(0xff, 0xe0, 0x80);
			SegmentShadingRatio = 5;
			ShowTrackedChanges = true;
			UseHighContrastThemes = false;
			EditControlFontSizeSettings fontSizes = new EditControlFontSizeSettings();
			AdaptFontSizes = fontSizes.AdaptFontSizes;
			MinFontSize = fontSizes.MinFontSize;
			MaxFontSize = fontSizes.MaxFontSize;

			// The tag colour triples are fixed here and are overwritten by whatever the tag
			// properties find in a bundle.
			FileTagProperties = new TagPaintingProperties(Color.Gray, Color.FromArgb(0xd8, 0xd8, 0xd8), Color.Black);
			InternalTagProperties = new TagPaintingProperties(Color.FromArgb(0x80, 0x40, 0x80),
			                                                  Color.FromArgb(0xf0, 0xd8, 0xf0), Color.Black);

			// Each default getter builds a new group, so no two properties share a formatting
			// object.
			LockedContentFormatting = DefaultLockedContentFormatting;
			InformationCommentFormatting = DefaultCommentFormatting(Color.FromArgb(0xd9, 0xea, 0xff));
			WarningCommentFormatting = DefaultCommentFormatting(Color.FromArgb(0xff, 0xf2, 0xb3));
			ErrorCommentFormatting = DefaultCommentFormatting(Color.FromArgb(0xff, 0xc8, 0xc8));
			InsertedRevisionFormatting = DefaultInsertedRevisionFormatting;
			RemovedRevisionFormatting = DefaultRemovedRevisionFormatting;
			AddedTQAFormatting = DefaultAddedTQAFormatting;
			DeletedTQAFormatting = DefaultDeletedTQAFormatting;
			// The revision and TQA groups are reset here although this class does not load or save
			// them.
			CommentTQAFormatting = DefaultCommentTQAFormatting;

			_structureInfoColors.Clear();
		}

		/// <summary>
		/// Information, warning and error comments differ only in the background colour passed in.
		/// </summary>
		private static FormattingGroup DefaultCommentFormatting(Color backgroundColor)
		{
			var formatting = new FormattingGroup();
			formatting.Add(new BackgroundColor(backgroundColor));
			return formatting;
		}

		private static T Load<T>(ISettingsGroup group, string settingId, T defaultValue)
		{
			T value;
			// The setting's stored value when the group has one under the id, otherwise the
			// caller's fallback.
			return group.GetSetting(settingId, out value) ? value : defaultValue;
		}

		private static void Save<T>(ISettingsGroup group, string settingId, T value)
		{
			// The value is passed both to GetSetting and to Value, so the setting ends up holding
			// it.
			group.GetSetting(settingId, value).Value = value;
		}
	}
}
