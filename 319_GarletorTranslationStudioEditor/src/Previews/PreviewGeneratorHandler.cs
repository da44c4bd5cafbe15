/*
 * Signature for generating a document preview from a preview type, a temp file generator and a
 * generate type.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews
{
	internal delegate void PreviewGeneratorHandler(ITranslatableDocument document, IManagedPreview activePreviewType, PreviewTempFileGenerator tempFileGenerator, GenerateType generateType);
}
