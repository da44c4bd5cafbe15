/*
 * Provides help topic identifiers in two forms: a placeholder string built from a calling object,
 * and a set of static readonly strings copied from the project's Settings.Default. The settings
 * object is held in a private static field declared above the topic fields, and C# runs static
 * field initializers in textual order, so that field is set before any topic field reads from it.
 * Moving the topic fields above it would make every one of those initializers read a null field
 * and throw during type initialization. Each topic value is read once, when the type is first
 * initialized, so later changes to the settings values are not seen by these fields.
 */
namespace Garletor.MultiTerm.Desktop.Platform
{
	/// <summary>
	/// Centralizes all Help topic ids.
	/// </summary>
	public class HelpID_Desktop : StudioConstants
	{
		public static string TODO_HELP_TOPIC_THIS(object caller)
		{
			// GetType returns the runtime type rather than the declaring type, so a subclass
			// instance reports its own full name.
			return "TODO HELP TOPIC: CALLING CLASS=" + caller.GetType().ToString();
		}
		/// <summary>
		/// As a const, this value is compiled into any assembly that uses it, unlike the static
		/// readonly fields below, which are read from settings at run time.
		/// </summary>
		public const string TODO_UNKNOWN_HELP_TOPIC = "TODO_UNKNOWN_HELP_TOPIC";

		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		private static Garletor.MultiTerm.Desktop.Platform.Properties.Settings _settings = Garletor.MultiTerm.Desktop.Platform.Properties.Settings.Default;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Select_User_Profile = _settings.Select_User_Profile;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string New_Layout = _settings.New_Layout;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Plug_ins = _settings.Plug_ins;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string User_Interface_Language = _settings.User_Interface_Language;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Options_Keyboard_Shortcuts = _settings.Options_Keyboard_Shortcuts;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Manage_User_Profiles_Wizard_User_Profiles = _settings.Manage_User_Profiles_Wizard_User_Profiles;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Manage_User_Profiles_Wizard_Export_User_Settings = _settings.Manage_User_Profiles_Wizard_Export_User_Settings;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Manage_User_Profiles_Backup_User_Settings = _settings.Manage_User_Profiles_Backup_User_Settings;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Manage_User_Profiles_Wizard_Select_User_Profile = _settings.Manage_User_Profiles_Wizard_Select_User_Profile;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker = _settings.QA_Checker;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Segments_Verification = _settings.QA_Checker_Segments_Verification;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Segments_to_Exclude = _settings.QA_Checker_Segments_to_Exclude;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Inconsistencies = _settings.QA_Checker_Inconsistencies;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Punctuation = _settings.QA_Checker_Punctuation;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Numbers = _settings.QA_Checker_Numbers;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Word_List = _settings.QA_Checker_Word_List;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Regular_Expressions = _settings.QA_Checker_Regular_Expressions;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Trademark_Check = _settings.QA_Checker_Trademark_Check;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_Length_Verification = _settings.QA_Checker_Length_Verification;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string QA_Checker_QA_Checker_Profiles = _settings.QA_Checker_QA_Checker_Profiles;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Terminology_Verifier = _settings.Terminology_Verifier;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Terminology_Verifier_Termbase_Definition = _settings.Terminology_Verifier_Termbase_Definition;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Terminology_Verifier_Profiles = _settings.Terminology_Verifier_Profiles;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Tag_Verifier_Settings = _settings.Tag_Verifier_Settings;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Servers = _settings.Servers;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Log_on_to_Server_Name_ = _settings.Log_on_to_Server_Name_;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Log_on_to_Server = _settings.Log_on_to_Server;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Add_Edit_Automated_Translation_Server = _settings.Add_Edit_Automated_Translation_Server;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Add_Edit_GARLETOR_Server = _settings.Add_Edit_GARLETOR_Server;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Server_Connection_Profile = _settings.Server_Connection_Profile;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Options_Automatic_Updates = _settings.Options_Automatic_Updates;
		/// <derivedFrom class="Studio.Desktop" namespace="Studio.Desktop"/>
		public static readonly string Change_Server_Password = _settings.Change_Server_Password;
	}
}
