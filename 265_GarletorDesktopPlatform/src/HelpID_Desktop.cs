/*
 * Help topic identifiers for desktop screens, read from the application settings once, when the
 * class is first used. Each public static field copies one setting value, so later changes to
 * Settings.Default are not seen through these fields. Two placeholders cover screens that have no
 * topic yet: a fixed constant, and a method that names the calling type.
 */
using Garletor.Desktop.Platform.Properties;

namespace Garletor.Desktop.Platform
{
	public class HelpID_Desktop : StudioConstants
	{
		/// <summary>
		/// Literal placeholder id for screens that have no help topic assigned.
		/// </summary>
		public const string TODO_UNKNOWN_HELP_TOPIC = "TODO_UNKNOWN_HELP_TOPIC";


		public static string TODO_HELP_TOPIC_THIS(object caller)
		{
			return "TODO HELP TOPIC: CALLING CLASS=" + caller.GetType().ToString();
		}

		/// <summary>
		/// Static fields are initialized in textual order, so this field must stay above the fields
		/// that read from it. Placed below them, it would still be null when their initializers
		/// run, and reading a setting through it would throw.
		/// </summary>
		private static readonly Properties.Settings _settings = Properties.Settings.Default;

		public static readonly string New_Layout = _settings.New_Layout;
		public static readonly string Plug_ins = _settings.Plug_ins;
		public static readonly string User_Interface_Language = _settings.User_Interface_Language;
		public static readonly string Options_Keyboard_Shortcuts = _settings.Options_Keyboard_Shortcuts;
		public static readonly string Manage_User_Profiles_Wizard_User_Profiles = _settings.Manage_User_Profiles_Wizard_User_Profiles;
		public static readonly string Manage_User_Profiles_Wizard_Export_User_Settings = _settings.Manage_User_Profiles_Wizard_Export_User_Settings;
		public static readonly string Manage_User_Profiles_Backup_User_Settings = _settings.Manage_User_Profiles_Backup_User_Settings;
		public static readonly string Manage_User_Profiles_Wizard_Select_User_Profile = _settings.Manage_User_Profiles_Wizard_Select_User_Profile;
		public static readonly string QA_Checker_Segments_Verification = _settings.QA_Checker_Segments_Verification;
		public static readonly string QA_Checker_Segments_to_Exclude = _settings.QA_Checker_Segments_to_Exclude;
		public static readonly string QA_Checker_Inconsistencies = _settings.QA_Checker_Inconsistencies;
		public static readonly string QA_Checker_Punctuation = _settings.QA_Checker_Punctuation;
		public static readonly string QA_Checker_Numbers = _settings.QA_Checker_Numbers;
		public static readonly string QA_Checker_Word_List = _settings.QA_Checker_Word_List;
		public static readonly string QA_Checker_Regular_Expressions = _settings.QA_Checker_Regular_Expressions;
		public static readonly string QA_Checker_Trademark_Check = _settings.QA_Checker_Trademark_Check;
		public static readonly string QA_Checker_Length_Verification = _settings.QA_Checker_Length_Verification;
		public static readonly string QA_Checker_QA_Checker_Profiles = _settings.QA_Checker_QA_Checker_Profiles;
		public static readonly string Terminology_Verifier_Termbase_Definition = _settings.Terminology_Verifier_Termbase_Definition;
		public static readonly string Terminology_Verifier_Profiles = _settings.Terminology_Verifier_Profiles;
		public static readonly string Tag_Verifier_Settings = _settings.Tag_Verifier_Settings;
		public static readonly string Servers = _settings.Servers;
		public static readonly string Add_Edit_GARLETOR_Server = _settings.Add_Edit_GARLETOR_Server;
		public static readonly string Options_Automatic_Updates = _settings.Options_Automatic_Updates;
		public static readonly string Change_Server_Password = _settings.Change_Server_Password;
	}
}
