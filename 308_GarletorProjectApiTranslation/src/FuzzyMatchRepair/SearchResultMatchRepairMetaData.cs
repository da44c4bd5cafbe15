/*
 * Plain data holder pairing the original source and target segments with two lists of repair
 * operation details. It has no behaviour of its own.
 */
using System.Collections.Generic;
using Garletor.Core.MatchRepair.Core;
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi.Translation.FuzzyMatchRepair
{
	public class SearchResultMatchRepairMetaData
	{
		public Segment OriginalSource { get; set; }
		public Segment OriginalTarget { get; set; }
		public List<RepairOperationDetails> RepairOperationDetails { get; set; }
		public List<RepairOperationDetails> RepairResults { get; set; }
	}
}
