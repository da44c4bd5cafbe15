using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The fields every translation unit has: who made, changed and last used it, and when.
	/// </summary>
	[DataContract]
	public class SystemFields
	{
		public SystemFields()
		{
			DateTime now = DateTime.UtcNow;
			CreationDate = now;
			ChangeDate = now;
			UseDate = now;
		}

		public SystemFields(SystemFields other)
		{
			CreationDate = other.CreationDate;
			CreationUser = other.CreationUser;
			ChangeDate = other.ChangeDate;
			ChangeUser = other.ChangeUser;
			UseDate = other.UseDate;
			UseUser = other.UseUser;
			UseCount = other.UseCount;
			CreationDisplayUsername = other.CreationDisplayUsername;
			ChangeDisplayUsername = other.ChangeDisplayUsername;
			UseDisplayUsername = other.UseDisplayUsername;
		}

		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public string CreationUser { get; set; }

		/// <summary>
		/// The names to show for the creating, changing and last using users, where they differ from the stored user ids.
		/// </summary>
		public string CreationDisplayUsername { get; set; }

		public string ChangeDisplayUsername { get; set; }

		public string UseDisplayUsername { get; set; }

		[DataMember]
		public DateTime ChangeDate { get; set; }

		[DataMember]
		public string ChangeUser { get; set; }

		[DataMember]
		public DateTime UseDate { get; set; }

		[DataMember]
		public string UseUser { get; set; }

		[DataMember]
		public int UseCount { get; set; }

		public SystemFields Duplicate()
		{
			return new SystemFields(this);
		}
	}
}
