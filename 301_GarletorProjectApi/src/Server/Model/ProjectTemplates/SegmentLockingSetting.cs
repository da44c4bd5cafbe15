using System.Collections.Generic;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// Which segments of a target language the segment lock task locks.
	/// </summary>
	public class SegmentLockingSetting
	{
		public bool UseAndCondition { get; set; }

		public string TargetLanguage { get; set; }

		public List<string> TranslationStatuses { get; set; }

		public List<string> TranslationOrigins { get; set; }

		public int? Score { get; set; }

		public string Mtqe { get; set; }
	}
}
