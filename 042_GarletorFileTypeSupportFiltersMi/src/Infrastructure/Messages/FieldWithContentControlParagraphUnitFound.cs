#region Using Directives
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	#region FieldWithContentControlParagraphUnitFound
	/// <summary>
	/// The scope of this class is to store info about a located paragraph unit. This will be hepful in conditions
	/// when the metadata of the contained paragraph unit must be updated manually from a field tag (eg: ref
	/// fields etc).
	/// </summary>
	class FieldWithContentControlParagraphUnitFound: IMessage
	{
		private readonly IParagraphUnit _paragraphUnit;
		
		/// <summary>
		/// Used when a content control paragraph unit must have its metadata updated from a field
		/// tag.
		/// </summary>
		public FieldWithContentControlParagraphUnitFound(IParagraphUnit paragraphUnit)
		{
			_paragraphUnit = paragraphUnit;
		}

		public IParagraphUnit ParagraphUnit { get { return _paragraphUnit; } }

		public bool ContainsMetadata(string metadataKey)
		{
			return ParagraphUnit.DefaultContextContainsMetadata(metadataKey);
		}
	}
	#endregion
}
