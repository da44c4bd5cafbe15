/*
 * Reacts to w:permStart and w:permEnd elements met while writing. When one of them sits directly
 * inside a w:sdtContent scope, it sets the shared writer context's EntityWasAlreadyHandled flag;
 * anywhere else it leaves the context untouched.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class PermissionsRoute : IRoute<Entity>
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly EntityScopeContext _entityScopeContext;

        public PermissionsRoute(DocxWriterContext docxWriterContext, EntityScopeContext entityScopeContext)
        {
            _docxWriterContext = docxWriterContext;
            _entityScopeContext = entityScopeContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Names are matched by exact, case-sensitive ordinal comparison that includes the "w:"
            // prefix, so the same element under another prefix or casing does not match.
            return entity.Name.Equals("w:permStart", StringComparison.Ordinal) || entity.Name.Equals("w:permEnd", StringComparison.Ordinal);
        }

        public void Handle(Entity entity)
        {
            if ("w:sdtContent".Equals(_entityScopeContext.CurrentScope.Name, StringComparison.Ordinal))
            {
                _docxWriterContext.EntityWasAlreadyHandled = true;
            }
        }
    }
}
