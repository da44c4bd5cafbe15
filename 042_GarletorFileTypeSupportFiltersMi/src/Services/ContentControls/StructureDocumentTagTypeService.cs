/*
 * Decides whether the current structured document tag is block-level. It gets a context name from
 * StructureDocumentTagContextService, then inspects the entity scopes opened after the first scope
 * with that name. The tag is block-level when none of those later scopes is a w:p paragraph; an
 * empty context name means inline.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class StructureDocumentTagTypeService
    {
        private readonly StructureDocumentTagContextService _structureDocumentTagContextService;
        private readonly EntityScopeContext _entityScopeContext;

        public StructureDocumentTagTypeService(StructureDocumentTagContextService structureDocumentTagContextService, EntityScopeContext entityScopeContext)
        {
            _structureDocumentTagContextService = structureDocumentTagContextService;
            _entityScopeContext = entityScopeContext;
        }

        public virtual bool IsBlockContentControl()
        {
            string context = _structureDocumentTagContextService.GetStructureDocumentTagContext();

            if (string.IsNullOrEmpty(context)) return false;
            return IsBlockContentControl(context);
        }

        private bool IsBlockContentControl(string context)
        {
            // Keeps scopes whose position is strictly after the first scope named by the context.
            // First throws InvalidOperationException if no scope has that name. With scopes w:tc@3
            // and w:sdt@4 and context "w:tc", only w:sdt remains; there is no w:p, so the tag is
            // block.
            var containers = _entityScopeContext.Scopes.Where(x => x.Position > _entityScopeContext.Scopes.First(y => y.Name == context).Position).ToList();
            Entity enclosingTag = containers.FirstOrDefault(x => x.Name == "w:p");
            return enclosingTag == null;
        }
    }
}
