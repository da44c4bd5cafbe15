using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Editor.Messages
{
	/// <summary>
	/// The verification messages and message types ignored in a document, kept with the document's settings.
	/// </summary>
	public class IgnoredMessagesSettings : SettingsGroup
	{
		private const string IgnoredMessagesDataSetting = "IgnoredMessagesData";

		public Setting<IgnoredMessagesData> IgnoredMessagesData => GetSetting<IgnoredMessagesData>(IgnoredMessagesDataSetting);
	}
}
