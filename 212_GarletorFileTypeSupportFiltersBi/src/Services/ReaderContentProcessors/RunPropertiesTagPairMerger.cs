/*
 * Adapts the abstract tag-pair merger to this filter by passing both of its hooks straight to the
 * injected CfTagPairBuilder: building a tag pair from run properties, and writing run properties
 * onto an existing tag pair.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services.ReaderContentProcessors
{
    internal class RunPropertiesTagPairMerger : CfTagPairMerger
    {
        /// <summary>
        /// Every tag pair that the base class builds or reformats during a merge goes through this
        /// builder.
        /// </summary>
        private readonly CfTagPairBuilder _cfTagPairBuilder;

        public RunPropertiesTagPairMerger(CfTagPairBuilder cfTagPairBuilder)
            : base()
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
    }
}
