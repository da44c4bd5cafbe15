/*
 * Describes a termbase template: identity, type, languages, timestamps, attributes, location path,
 * permissions and access grants.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
	public class Template
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string Copyright { get; set; }
		/// <summary>
		/// Type and both dates are nullable, so a missing value stays null rather than becoming
		/// SYSTEM or DateTime.MinValue.
		/// </summary>
		public TermbaseTemplateType? Type { get; set; }
		public ICollection<string> Languages { get; set; }
		public DateTime? CreationDate { get; set; }
		public DateTime? LastModifiedDate { get; set; }
		public ICollection<Attribute> Attributes { get; set; }
		public string Location { get; set; }
		public ICollection<PathPart> Path { get; set; }
		public ICollection<string> Permissions { get; set; }
		public ICollection<AccessGrant> AccessGrants { get; set; }
	}

	/// <summary>
	/// Without a converter attribute, SYSTEM and USER_DEFINED are written as 0 and 1 under default
	/// Json.NET settings.
	/// </summary>
	public enum TermbaseTemplateType
	{
		[System.Runtime.Serialization.EnumMember(Value = @"SYSTEM")] SYSTEM = 0,
		[System.Runtime.Serialization.EnumMember(Value = @"USER_DEFINED")] USER_DEFINED = 1
	}
}
