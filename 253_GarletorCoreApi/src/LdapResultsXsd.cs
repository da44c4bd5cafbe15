namespace Garletor.Core.Api
{
	/// <summary>
	/// The LDAPResults XSD http://schemas.garletor.com/2008/LdapResults
	/// </summary>
	public static class LdapResultsXsd
	{
		/// <summary>
		/// The namespace URI that this class represents
		/// </summary>
		public const string NamespaceUri = "http://schemas.garletor.com/2008/LdapResults";

		/// <summary>
		/// Default namespace prefix for LDAP search results
		/// </summary>
		public const string NamespacePrefix = "ldap";

		/// <summary>
		/// Valid attribute names
		/// </summary>
		public static class Attributes
		{
			/// <summary>
			/// LdapName attribute
			/// </summary>
			public const string LdapName = "ldapName";

			/// <summary>
			/// ExtName attribute
			/// </summary>
			public const string ExternalName = "extName";
		}

		/// <summary>
		/// Valid element names
		/// </summary>
		public static class Elements
		{
			/// <summary>
			/// LdapSearchResults element
			/// </summary>
			public const string LdapSearchResults = "LdapSearchResults";

			/// <summary>
			/// FieldMap element
			/// </summary>
			public const string FieldMap = "FieldMap";

			/// <summary>
			/// FieldMapItem element
			/// </summary>
			public const string FieldMapItem = "FieldMapItem";

			/// <summary>
			/// Object element
			/// </summary>
			public const string Object = "Object";

			/// <summary>
			/// Property element
			/// </summary>
			public const string Property = "Property";
		}
	}
}
