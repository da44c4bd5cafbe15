/*
 * Registers a core document property paragraph with the shared CorePropertyWriterContext and
 * records which property the paragraph came from.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class RegisterParagraphInCorePropertyContextRoute
    {
        private readonly CorePropertyWriterContext _corePropertyWriterContext;

        public RegisterParagraphInCorePropertyContextRoute(CorePropertyWriterContext corePropertyWriterContext)
        {
            _corePropertyWriterContext = corePropertyWriterContext;
        }

        public virtual void Handle(IParagraphUnit paragraphUnit)
        {
            // Each paragraph makes two calls on the same context: AddParagraphUnit first, then
            // RecordExtractedProperty with the name taken from the paragraph's metadata.
            _corePropertyWriterContext.AddParagraphUnit(paragraphUnit);
            var propertyName = GetPropertyNameFromMetadata(paragraphUnit);
            _corePropertyWriterContext.RecordExtractedProperty(propertyName);
        }

        private static string GetPropertyNameFromMetadata(IParagraphUnit paragraphUnit)
        {
            // The name is the value of the "CorePropertyType" key in the paragraph's
            // default-context metadata, passed on unchanged.
            return paragraphUnit.GetDefaultContextMetadata("CorePropertyType");
        }
    }
}
