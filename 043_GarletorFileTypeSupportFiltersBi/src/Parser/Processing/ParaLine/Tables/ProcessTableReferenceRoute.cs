/*
 * Handles a table reference inside a paragraph line. It looks up the table with the same id,
 * queues that table for postponed processing and adds a tbl placeholder carrying the id to the
 * current container.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine.Tables
{
    internal class ProcessTableReferenceRoute : FilterRoute<ATable>
    {
        private readonly FilterProcessingContext _parserContext;
        private readonly MifObjectModelContext _mifObjectModelContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public ProcessTableReferenceRoute(FilterProcessingContext parserContext, MifObjectModelContext mifObjectModelContext, GarletorFrameworkService garletorFrameworkService)
        {
            _parserContext = parserContext;
            _mifObjectModelContext = mifObjectModelContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override bool CanHandle(ATable message)
        {
            return true;
        }

        protected override void Handle(ATable message)
        {
            // With duplicate ids the first table wins.
            var table = _mifObjectModelContext.Tables.FirstOrDefault(t => t.Id == message.Id);
            // An unknown id adds nothing at all: no placeholder and no queued table.
            if (table == null)
                return;

            // Queuing and the placeholder both happen only when the table was found.
            _parserContext.AddPostponedProcessing(table);

            var tblTagString = string.Format(CultureInfo.InvariantCulture, "<tbl id=\"{0}\"/>", message.Id);
            var tag = _garletorFrameworkService.CreatePlaceholder(tblTagString);
            // Unlike the other line placeholders, no segmentation hint is set here.
            tag.Properties.DisplayText = "tbl";
            _parserContext.CurrentMarkupContainer.Add(tag);
        }
    }
}
