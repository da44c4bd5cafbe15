using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting
{
    /// <summary>
    /// Keeps the markup of every run property on the formatting placeholder, by the name of the
    /// property (the child of w:rPr), so the writer can put the run's formatting back as it was
    /// read; what a property contains is kept with it.
    /// </summary>
    internal class UnsupportedFormattingConsumer
    {
        private const string RunPropertiesEntityName = "w:rPr";

        private readonly FormattingContext _formattingContext;
        private readonly EntityScopeContext _scope;
        private readonly DocxParserContext _docxParserContext;

        public UnsupportedFormattingConsumer(FormattingContext formattingContext, EntityScopeContext scope, DocxParserContext docxParserContext)
        {
            _formattingContext = formattingContext;
            _scope = scope;
            _docxParserContext = docxParserContext;
        }

        public virtual void Consume(Entity entity)
        {
            var placeholder = _formattingContext.LastFormattingPlaceholder;
            if (placeholder == null || entity.Name == RunPropertiesEntityName || !entity.IsTag())
            {
                return;
            }

            var properties = placeholder.Properties;
            var complexFormattingTagName = _formattingContext.ComplexFormattingTagName;

            // The end tag of a property: its start is already kept under its name.
            if (entity.IsEndTag() && properties.MetaDataContainsKey(entity.Name) &&
                (string.IsNullOrEmpty(complexFormattingTagName) || complexFormattingTagName == entity.Name))
            {
                properties.SetMetaData(entity.Name, properties.GetMetaData(entity.Name) + entity);
                return;
            }

            // A start tag of a property, or an empty property.
            if (string.IsNullOrEmpty(complexFormattingTagName) || complexFormattingTagName == entity.Name && entity.IsStartTag())
            {
                properties.SetMetaData(entity.Name, entity.ToString());
                return;
            }

            // Something inside a property.
            properties.SetMetaData(complexFormattingTagName, properties.GetMetaData(complexFormattingTagName) + entity);
        }
    }
}
