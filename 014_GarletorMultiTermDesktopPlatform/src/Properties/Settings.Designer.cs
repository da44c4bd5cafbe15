using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.MultiTerm.Desktop.Platform.Properties
{
	[GeneratedCode( "Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.5.0.0" )]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)Synchronized( new Settings() );

		public static Settings Default => defaultInstance;

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "https://docs.example" )]
		public string OnlineHelpUrl => (string)this["OnlineHelpUrl"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Select_User_Profile" )]
		public string Select_User_Profile => (string)this["Select_User_Profile"];
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "New_Layout" )]
		public string New_Layout => (string)this["New_Layout"];


		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "User_Interface_Language" )]
		public string User_Interface_Language => (string)this["User_Interface_Language"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Manage_User_Profiles_Wizard_User_Profiles" )]
		public string Manage_User_Profiles_Wizard_User_Profiles => (string)this["Manage_User_Profiles_Wizard_User_Profiles"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Manage_User_Profiles_Wizard_Export_User_Settings" )]
		public string Manage_User_Profiles_Wizard_Export_User_Settings => (string)this["Manage_User_Profiles_Wizard_Export_User_Settings"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Manage_User_Profiles_Backup_User_Settings" )]
		public string Manage_User_Profiles_Backup_User_Settings => (string)this["Manage_User_Profiles_Backup_User_Settings"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Manage_User_Profiles_Wizard_Select_User_Profile" )]
		public string Manage_User_Profiles_Wizard_Select_User_Profile => (string)this["Manage_User_Profiles_Wizard_Select_User_Profile"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_About" )]
		public string QA_Checker => (string)this["QA_Checker"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Segments_Verification" )]
		public string QA_Checker_Segments_Verification => (string)this["QA_Checker_Segments_Verification"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Segments_to_Exclude" )]
		public string QA_Checker_Segments_to_Exclude => (string)this["QA_Checker_Segments_to_Exclude"];
		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Inconsistencies" )]
		public string QA_Checker_Inconsistencies => (string)this["QA_Checker_Inconsistencies"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Punctuation" )]
		public string QA_Checker_Punctuation => (string)this["QA_Checker_Punctuation"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Numbers" )]
		public string QA_Checker_Numbers => (string)this["QA_Checker_Numbers"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Word_List" )]
		public string QA_Checker_Word_List => (string)this["QA_Checker_Word_List"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Regular_Expressions" )]
		public string QA_Checker_Regular_Expressions => (string)this["QA_Checker_Regular_Expressions"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Trademark_Check" )]
		public string QA_Checker_Trademark_Check => (string)this["QA_Checker_Trademark_Check"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_Length_Verification" )]
		public string QA_Checker_Length_Verification => (string)this["QA_Checker_Length_Verification"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "QA_Checker_QA_Checker_Profiles" )]
		public string QA_Checker_QA_Checker_Profiles => (string)this["QA_Checker_QA_Checker_Profiles"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Terminology_Verifier" )]
		public string Terminology_Verifier => (string)this["Terminology_Verifier"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Terminology_Verifier_Termbase_Definition" )]
		public string Terminology_Verifier_Termbase_Definition => (string)this["Terminology_Verifier_Termbase_Definition"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "TV_Profiles" )]
		public string Terminology_Verifier_Profiles => (string)this["Terminology_Verifier_Profiles"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Add_Edit_Automated_Translation_Server" )]
		public string Add_Edit_Automated_Translation_Server => (string)this["Add_Edit_Automated_Translation_Server"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Server_Connection_Profile" )]
		public string Server_Connection_Profile => (string)this["Server_Connection_Profile"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "Tag_Verifier_Settings" )]
		public string Tag_Verifier_Settings => (string)this["Tag_Verifier_Settings"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Plug_ins" )]
		public string Plug_ins => (string)this["Plug_ins"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Options_KeyboardShortcuts" )]
		public string Options_Keyboard_Shortcuts => (string)this["Options_Keyboard_Shortcuts"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Servers" )]
		public string Servers => (string)this["Servers"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Log_on_to_Server_Name_" )]
		public string Log_on_to_Server_Name_ => (string)this["Log_on_to_Server_Name_"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Log_on_to_Add_Server" )]
		public string Log_on_to_Server => (string)this["Log_on_to_Server"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Add_Edit_GARLETOR_Server" )]
		public string Add_Edit_GARLETOR_Server => (string)this["Add_Edit_GARLETOR_Server"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Options_AutomaticUpdates" )]
		public string Options_Automatic_Updates => (string)this["Options_Automatic_Updates"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_Change_Server_Password" )]
		public string Change_Server_Password => (string)this["Change_Server_Password"];

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValueAttribute( "MultiTerm_2022" )]
		public string OnlineHelpProductId => (string)this["OnlineHelpProductId"];
	}
}
