/*
 * Numeric codes for the termbase catalog. ObjectType reuses the CatalogObjects values, so one id
 * means the same thing in both enums. The rest are separate sets for owners, termbase properties,
 * privileges and database versions.
 */
namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Enums
{
	public enum CatalogObjects
	{
		/// <summary>
		/// These two names share -2, as do the next two at -1, so they compare equal and
		/// Enum.ToString may return either name.
		/// </summary>
		TERMBASE_DEFINITION_OBJECT_ID = -2,
		ROLES_SCOPE_DEFAULT_USER_ID = -2,
		DEFAULT_USER_ID = -1,
		DEFAULT_ROLE_ID = -1,
		/// <summary>
		/// Members after this one count up from 1: stylesheet 2, input model 3, export 4, import 5.
		/// </summary>
		TERMBASE_DEFINITION_FILTER_ID = 1,
		TERMBASE_STYLESHEET_DEFINITION,
		TERMBASE_INPUTMODEL_DEFINITION,
		TERMBASE_EXPORT_DEFINITION,
		TERMBASE_IMPORT_DEFINITION
	};

	enum ObjectType
	{
		None = -1,
		/// <summary>
		/// Casting the CatalogObjects members keeps the values identical, so casting an ObjectType
		/// to CatalogObjects and back keeps its value.
		/// </summary>
		TermbaseDefinition = (int)CatalogObjects.TERMBASE_DEFINITION_OBJECT_ID,
		Filter = (int)CatalogObjects.TERMBASE_DEFINITION_FILTER_ID,
		StyleSheet = (int)CatalogObjects.TERMBASE_STYLESHEET_DEFINITION,
		InputModel = (int)CatalogObjects.TERMBASE_INPUTMODEL_DEFINITION,
		Export = (int)CatalogObjects.TERMBASE_EXPORT_DEFINITION,
		Import = (int)CatalogObjects.TERMBASE_IMPORT_DEFINITION
	};
	enum OwnerType
	{
		NA,
		Role,
		User
	};

	public enum TermbaseProperty
	{
		CopyrightIco = -1,
		CopyrightSplash = -2,
		CopyrightPdf = -3,
		CopyrightText = -4,
		FriendlyName = -5,
		Description = -6
	};
	public enum UserPrivilege
	{
		LoggedOut = -1,
		None = 0,
		NormalUser = 1,
		AdminUser = 2
	}
	/// <summary>
	/// Members are not listed in numeric order. Compare versions by value, not by their place in
	/// the list.
	/// </summary>
	internal enum DatabaseVersion
	{
		DatabaseUnknown = 1,
		Database91 = 910,
		Database85 = 850,
		Database81 = 810,
		Database80 = 800,
		Database75 = 750,
		Database71 = 710,
		Database62 = 620,
		/// <summary>
		/// An alias with the same value as Database91 (910), so the two are equal.
		/// </summary>
		CurrentMtDatabaseVersion = Database91
	}
}
