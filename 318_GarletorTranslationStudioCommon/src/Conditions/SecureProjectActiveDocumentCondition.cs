/*
 * Reports true only when the base active-document check passes and the active document's project
 * does not satisfy the secure-project specification; a secure project, or a failed base check,
 * gives false. A new specification object is built on each evaluation.
 */
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Common.Conditions
{
    public class SecureProjectActiveDocumentCondition : ActiveDocumentCondition<ITranslatableDocument>, ISecureProjectActiveDocumentCondition
    {
        public SecureProjectActiveDocumentCondition(IEditorService editorService)
            : base(editorService)
        {
        }
        protected override bool GetValue()
        {
            if(base.GetValue())
            {                
                var specification = new ProjectApi.Implementation.Specification.SecureProjectSpecification();
                var project = ActiveDocument.Descriptor.Project;
               return !(specification.IsSatisfiedBy(project));
            }
            return false;
        }
    }
}
