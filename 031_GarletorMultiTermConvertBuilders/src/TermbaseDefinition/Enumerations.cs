using System;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition {
	/// <summary>
	/// The direction for a sort.
	/// </summary>
	public enum SortDirection {
		/// <summary>
		/// Values follow declaration order from 0, so inserting or reordering members renumbers any
		/// value stored as a number.
		/// </summary>
		Ascedent,
		Descedent
	}

	/// <summary>
	/// The type of data for a field.
	/// </summary>
	public enum FieldTypes {
		Text,
		Number,
		Boolean,
		DateTime,
		Picklist,
		MultimediaFile
	}

	/// <summary>
	/// The level where a field can exist.
	/// </summary>
	public enum Level {
		Entry,
		Index,
		Term,
		Field
	}

	/// <summary>
	/// The type of history data for a field.
	/// </summary>
	public enum HistoryFieldTypes {
		CreationDate,
		CreationUser,
		ModificationDate,
		ModificationUser
	}

	/// <summary>
	/// The type of search for a term.
	/// </summary>
	public enum SearchType {
		Exact,
		Normal,
		Fuzzy,
		Incomplete,
		Homonyms
	}

	/// <summary>
	/// The direction for a search.
	/// </summary>
	public enum SearchDirection {
		Down,
		Up
	}

	/// <summary>
	/// The type of sort for a search.
	/// </summary>
	public enum SearchSortType {
		None,
		ByTerm,
		ByScore,
		ByTermbaseName
	}

	/// <summary>
	/// The method used to perform a search.
	/// </summary>
	public enum SearchMethod {
		Sequential,
		Parallel
	}

	/// <summary>
	/// The position of a term within an entry.
	/// </summary>
	public enum TermPosition {
		Start,
		Middle,
		End
	}

	/// <summary>
	/// The permissions for manipulation over the termbase.
	/// </summary>
	public enum PermissionTypes {
		None,
		ReadOnly,
		ReadWrite
	}

	/// <summary>
	/// The type of object to manipulate over the termbase.
	/// </summary>
	public enum TermbaseObjectTypes {
		/// <summary>
		/// Values are set explicitly, so they stay the same if members are reordered. No member has
		/// the value 0, which is what an unassigned field of this type holds.
		/// </summary>
		TermbaseDefinition = -2,
		Filter = 1,
		Layout = 2,
		InputModel = 3,
		Export = 4,
		Import = 5
	}

	/// <summary>
	/// The protocol to use when connecting to a MultiTerm XDK Server installation.
	/// Most of the time, this parameter can be ignored. However, when the developer
	/// needs a XDK Server installation inside a Web server, or when Firewall configuration 
	/// limitations are problematic, the SOAP protocol should be used.
	/// </summary>
	public enum ProtocolTypes {
		DCOM,
		SOAP
	}

	/// <summary>
	/// How entries are ordered; ByTerm is 0 and so is the default.
	/// </summary>
	public enum EntrySortType {
		ByTerm,
		ByEntryId
	}

	/// <summary>
	/// Ordered from fewest to most rights; Unauthorized is 0 and so is the default.
	/// </summary>
	public enum UserPrivileges {
		/// <summary>
		/// The user has no logged in and therefore has no privileges.
		/// </summary>
		Unauthorized,
		/// <summary>
		/// The user is logged in and has privileges to manipulate the termbase.
		/// Normal users cannot manage users.
		/// </summary>
		Normal,
		/// <summary>
		/// The user is logged in and has privileges to manipulate the termbase and manage users.
		/// </summary>
		Super
	}
}
