/*
 * Fills in the formatting of the current run of a string item. The start tag of rPr inside r gives
 * the run a fresh RunProperties through StringItemContext. Each empty tag, such as <sz val="11"/>,
 * is passed to RunPropertiesExtractor to be added to that object. CanHandle accepts every entity,
 * so all filtering happens in Handle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal class StringItemRunPropertiesRoute : IRoute<Entity>
    {
        private readonly StringItemContext _stringItemContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly RunPropertiesExtractor _runPropertiesExtractor;
        /// <summary>
        /// Entity of the current Handle call, kept so AccumulateFormatting can pass it to the
        /// extractor.
        /// </summary>
        private Entity _entity;

        public StringItemRunPropertiesRoute(EntityScopeContext entityScopeContext,
            StringItemContext stringItemContext, RunPropertiesExtractor runPropertiesExtractor)
        {
            _entityScopeContext = entityScopeContext;
            _stringItemContext = stringItemContext;
            _runPropertiesExtractor = runPropertiesExtractor;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        /// <summary>
        /// The only interesting scenario is properties under run, because it is not propagated to Garletor Studio.
        /// Sample of entities:
        /// 
        /// <r> <--- entity
        /// <rPr><--- entity, additional action
        /// ....<--- entity (emptytag)
        /// </rPr>
        /// <t>Text in this run</t>
        /// </r>
        /// </summary>
        /// <param name="entity"></param>
        public void Handle(Entity entity)
        {
            _entity = entity;

            // Empty tags skip the scope test below and go straight to the extractor.
            if (entity.IsEmptyTag())
            {
                AccumulateFormatting();
                return;
            }

            if (!_entityScopeContext.IsInScope("r", "rPr"))
            {
                return;
            }

            //End tag is ignored
            if (entity.IsStartTag() && entity.LocalName == "rPr")
            {
                // Replaces any earlier properties of the last run added by
                // StringItemRunStartRoute; the rPr end tag does nothing.
                _stringItemContext.AddNewRunProperties();
            }
        }

        private void AccumulateFormatting()
        {
            // A run made by AddNewRun has null RunProperties until an rPr start tag is handled, so
            // this is the object created there.
            var currentRunProperties = _stringItemContext.CurrentRunProperties;
            _runPropertiesExtractor.ExtractFormattingEntityIntoRunProperties(_entity, currentRunProperties);
        }
    }
}
