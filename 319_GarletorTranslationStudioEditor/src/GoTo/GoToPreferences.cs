using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;

namespace Garletor.TranslationStudio.Editor.GoTo
{
	/// <summary>
	/// What the go to dialog went to last: its type and each type's input. The repeat go to action goes on with them.
	/// </summary>
	public class GoToPreferences : SettingsGroup
	{
		private const string GoToTypeSetting = "GoToType";
		private const string SegmentNumberSetting = "SegmentNumber";

		public GoToType GoToType
		{
			get => (GoToType)(int)GetSetting<int>(GoToTypeSetting, (int)GoToType.Number);
			set => GetSetting<int>(GoToTypeSetting).Value = (int)value;
		}

		/// <summary>
		/// The segment number last typed; empty before the first go to.
		/// </summary>
		public string SegmentNumber
		{
			get => (string)GetSetting<string>(SegmentNumberSetting, string.Empty);
			set => GetSetting<string>(SegmentNumberSetting).Value = value;
		}
	}
}
