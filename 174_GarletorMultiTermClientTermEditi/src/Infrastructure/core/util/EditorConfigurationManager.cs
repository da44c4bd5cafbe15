using System.Configuration;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util
{
	/// <summary>
	/// The editor's settings, read from the program's configuration file when an edit controller
	/// starts (appSettings key "PermitEmptyFields").
	/// </summary>
	public class EditorConfigurationManager
	{
		private const string PERMIT_EMPTY_FIELDS_KEY = "PermitEmptyFields";

		private static bool _permitEmptyFields;

		/// <summary>
		/// Whether an empty mandatory level is dropped when the entry is saved rather than refused.
		/// </summary>
		public static bool PermitEmptyFields
		{
			get { return _permitEmptyFields; }
		}

		public static void Init()
		{
			bool permitEmptyFields;
			_permitEmptyFields = bool.TryParse(ConfigurationManager.AppSettings[PERMIT_EMPTY_FIELDS_KEY], out permitEmptyFields) && permitEmptyFields;
		}
	}
}
