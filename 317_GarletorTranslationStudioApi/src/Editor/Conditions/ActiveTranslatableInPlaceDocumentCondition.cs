using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// A condition <see cref="ICondition"/> that returns <see langword="true"/> when there is an
    /// in-place translatable document open in the active document object composition host.
    /// </summary>
    /// <seealso cref="IActiveTranslatableInPlaceDocumentCondition"/>
    public class ActiveTranslatableInPlaceDocumentCondition : ActiveDocumentCondition<ITranslatableDocument>, IActiveTranslatableInPlaceDocumentCondition
    {
        /// <summary>
        /// Constructs a new <see cref="ActiveTranslatableInPlaceDocumentCondition"/> instance with the specified document editors service.
        /// </summary>
        /// <param name="editorService">An <see cref="IEditorService"/> instance.</param>
        public ActiveTranslatableInPlaceDocumentCondition(IEditorService editorService) : base(editorService)
        {
        }

        /// <summary>
        /// Gets a value indicating whether an in-place translatable document
        /// is open in the active document object composition host panel.
        /// </summary>
        /// <value>A value indicating whether an in-place translatable document
        /// is open in the active document object composition host.</value>
        protected override bool GetValue()
        {
            // The order matters. && short-circuits, so ActiveDocument, Descriptor and Project are
            // read only after the base condition holds. When the base condition is false, the
            // result is false without touching them.
            return base.GetValue() && ActiveDocument.Descriptor.Project.IsInPlace;
        }
    }
}
