using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings.Containers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
    /// <summary>
    /// The markup of a shared string in a cell: its string item read into text and runs, built
    /// into markup with the formatting of the cell format. What is built for an item in a format
    /// is cached, as many cells share both. The entity scopes of the item's elements are kept by
    /// the scope route of the dispatcher configuration.
    /// </summary>
    internal class SharedStringContainerService
    {
        private readonly StringItemContext _stringItemContext;
        private readonly SharedStringsParserContext _sharedStringsParserContext;
        private readonly SharedStringsContainerDispatcherConfiguration _dispatcherConfiguration;
        private readonly StringItemContainerBuilder _stringItemContainerBuilder;
        private readonly ParagraphUnitContext _paragraphUnitContext;

        public SharedStringContainerService(StringItemContext stringItemContext, SharedStringsParserContext sharedStringsParserContext,
            EntityScopeContext entityScopeContext, SharedStringsContainerDispatcherConfiguration dispatcherConfiguration,
            StringItemContainerBuilder stringItemContainerBuilder, ParagraphUnitContext paragraphUnitContext)
        {
            _stringItemContext = stringItemContext;
            _sharedStringsParserContext = sharedStringsParserContext;
            _dispatcherConfiguration = dispatcherConfiguration;
            _stringItemContainerBuilder = stringItemContainerBuilder;
            _paragraphUnitContext = paragraphUnitContext;
        }

        /// <summary>
        /// A cached item also sets the paragraph formatting it was built with.
        /// </summary>
        public CellContainer GetContainerForSharedString(int sharedStringIndex, int formatIndex)
        {
            var cachedItem = _sharedStringsParserContext.GetCachedParagraphItem(sharedStringIndex, formatIndex);
            if (cachedItem != null)
            {
                _paragraphUnitContext.ParagraphFormatting = cachedItem.ParagraphFormatting?.ParagraphFormatting;
                return new CellContainer(cachedItem.SharedStringsMarkupContainer, cachedItem.ParagraphFormatting);
            }

            ReadStringItem(sharedStringIndex);
            var cellContainer = _stringItemContainerBuilder.BuildContainer(_stringItemContext.CurrentStringItem);
            if (cellContainer.IsTranslatable())
            {
                _sharedStringsParserContext.CacheParagraphItem(sharedStringIndex, formatIndex, new SharedStringParagraphItem
                {
                    SharedStringsMarkupContainer = cellContainer.Container.Clone(),
                    ParagraphFormatting = cellContainer.ParagraphFormatting
                });
            }

            return cellContainer;
        }

        /// <summary>
        /// Reads the entities of the item into the string item context, through a dispatcher of
        /// its own. The item's elements are balanced, so the entity scopes are as they were after
        /// it.
        /// </summary>
        private void ReadStringItem(int sharedStringIndex)
        {
            _stringItemContext.AddNewStringItem();
            var dispatcher = new Dispatcher();
            _dispatcherConfiguration.Configure(dispatcher);
            foreach (var entity in _sharedStringsParserContext.GetSharedStringEntities(sharedStringIndex))
            {
                dispatcher.Publish(entity);
            }
        }
    }
}
