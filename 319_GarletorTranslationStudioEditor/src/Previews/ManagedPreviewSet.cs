using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// One of the preview sets a preview manager offers for its document: the file type's set, the file type that
	/// builds its previews, and the kind of preview last asked of it.
	/// </summary>
	public class ManagedPreviewSet
	{
		public ManagedPreviewSet(IPreviewSet previewSet, IFileTypeDefinition fileTypeDefinition, GenerateType selectedGenerateType)
		{
			PreviewSet = previewSet;
			FileTypeDefinition = fileTypeDefinition;
			SelectedGenerateType = selectedGenerateType;
		}

		public IPreviewSet PreviewSet { get; }

		public IFileTypeDefinition FileTypeDefinition { get; }

		public GenerateType SelectedGenerateType { get; set; }
	}
}
