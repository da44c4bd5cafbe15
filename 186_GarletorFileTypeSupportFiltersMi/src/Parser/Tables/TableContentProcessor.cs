/*
 * Replays the entities buffered in a Table through a new dispatcher configured by
 * TableDispatcherConfiguration, while IllustrationContentLocator reports a location inside a
 * table.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    internal class TableContentProcessor
    {
        private readonly TableDispatcherConfiguration _tableDispatcherConfiguration;
        private readonly IllustrationContentLocator _illustrationContentLocator;

        public TableContentProcessor(TableDispatcherConfiguration tableDispatcherConfiguration, IllustrationContentLocator illustrationContentLocator)
        {
            _tableDispatcherConfiguration = tableDispatcherConfiguration;
            _illustrationContentLocator = illustrationContentLocator;
        }

        public void Process(Table table)
        {
            // Entering the table location before the replay and exiting it afterwards lets routes
            // that fire during the replay see the table location. No try/finally is used, so if a
            // route throws, ExitCurrentLocation is not called.
            _illustrationContentLocator.SetLocationInTable();
            ProcessTableContent(table);
            _illustrationContentLocator.ExitCurrentLocation();
        }

        private void ProcessTableContent(Table table)
        {
            // Each table gets its own dispatcher, so routes registered for one table never carry
            // over to the next.
            var dispatcher = new Dispatcher();
            _tableDispatcherConfiguration.Configure(dispatcher);

            foreach (var entity in table.Entities)
            {
                dispatcher.Publish(entity);
            }
        }
    }
}
