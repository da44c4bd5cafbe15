/*
 * Adapts the generic tag pair merger to run properties: both overridden steps, creating a tag pair
 * for a set of properties and applying formatting to an existing pair, are handed to the injected
 * builder.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
	internal class RunPropertiesTagPairMerger : CfTagPairMerger<RunProperties>
	{
		public RunPropertiesTagPairMerger(CfTagPairBuilder cfTagPairBuilder)
		{
			_cfTagPairBuilder = cfTagPairBuilder;
		}

		protected override ITagPair CreateTagPairForRunProperties(RunProperties runProperties)
		{
			return _cfTagPairBuilder.CreateTagPairForRunProperties(runProperties);
		}

		protected override void SetFormatting(ITagPair tagPair, RunProperties runProperties)
		{
			_cfTagPairBuilder.SetFormatting(tagPair, runProperties);
		}

		/// <summary>
		/// Stored as given and used by both overrides, so the builder must be set before either
		/// step runs.
		/// </summary>
		private readonly CfTagPairBuilder _cfTagPairBuilder;
	}
}
