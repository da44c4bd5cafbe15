using System;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	/// <summary>
	/// The system field values a bulk edit sets; null leaves a field as it is.
	/// </summary>
	public class SystemFieldsParameters
	{
		public string CreationUser { get; set; }

		public string ChangeUser { get; set; }

		public string UseUser { get; set; }

		public DateTime? CreationDate { get; set; }

		public DateTime? ChangeDate { get; set; }

		public DateTime? UseDate { get; set; }

		public int? UseCount { get; set; }
	}
}
