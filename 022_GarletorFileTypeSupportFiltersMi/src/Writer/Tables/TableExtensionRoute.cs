/*
 * Replaces the alternative text attributes on a table element with the current table's title and
 * description. It edits a clone, so the incoming entity stays unchanged. Output is written only
 * when at least one attribute changed, and in that case it sets IsEntityHandled. Otherwise the
 * entity is left untouched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableExtensionRoute : IRoute<Entity>
    {
        private readonly TableWriterContext _tableWriterContext;

        public TableExtensionRoute(TableWriterContext tableWriterContext)
        {
            _tableWriterContext = tableWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Any table entity other than an end tag passes this check.
            if (!entity.LocalNameIs("table") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var table = _tableWriterContext.CurrentTable;

            var modifiedEntity = entity.Clone();

            var modified = false;

            // An attribute is replaced only if it already exists and the new value is non-empty.
            // For example, a table with no altText attribute stays without one even when
            // AlternativeTextTitle is set.
            if (entity.HasAttribute("altText") && !string.IsNullOrEmpty(table.AlternativeTextTitle))
            {
                modified = true;
                modifiedEntity.SetAttribute("altText", table.AlternativeTextTitle);
            }

            if (entity.HasAttribute("altTextSummary") && !string.IsNullOrEmpty(table.AlternativeTextDescription))
            {
                modified = true;
                modifiedEntity.SetAttribute("altTextSummary", table.AlternativeTextDescription);
            }

            // With no change, nothing is written and the flag stays clear, so
            // TableFallbackWriterRoute writes the original entity.
            if (modified)
            {
                _tableWriterContext.IsEntityHandled = true;

                _tableWriterContext.MarkupWriter.Write(modifiedEntity.ToString());
            }
        }
    }
}
