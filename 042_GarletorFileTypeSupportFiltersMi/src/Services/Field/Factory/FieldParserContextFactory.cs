/*
 * Chooses which field parser context the container supplies, based on the kind of field content
 * recorded last. Both properties resolve from the container on every read, so each result follows
 * the container's current state.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory
{
    internal class FieldParserContextFactory
    {
        private readonly Container _container;

        public FieldParserContextFactory(Container container)
        {
            _container = container;
        }

        public virtual FieldParserContext Context
        {
            get
            {
                var fieldContents = _container.Resolve<IList<IFieldContent>>();
                // An empty list makes LastOrDefault return null, which fails the type test and
                // falls through to the complex context.
                if (fieldContents.LastOrDefault() is SimpleFieldContent)
                {
                    return _container.Resolve<SimpleFieldParserContext>();
                }
                return _container.Resolve<ComplexFieldParserContext>();
            }
        }

        public virtual ComplexFieldParserContext ComplexFieldContext => _container.Resolve<ComplexFieldParserContext>();
    }
}
