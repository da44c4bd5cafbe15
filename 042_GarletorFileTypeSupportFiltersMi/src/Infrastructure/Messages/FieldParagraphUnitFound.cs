using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	
	/// <summary>
	/// The scope of this class is to store info about a located paragraph unit. 
	/// This will be hepful in conditions when the metadata of the contained paragraph unit must be updated 
	/// manually from a field tag (eg: ref, tc fields etc).
	/// </summary>
	class FieldParagraphUnitFound: IMessage
	{
		private readonly IParagraphUnit _paragraphUnit;
		public IParagraphUnit ParagraphUnit { get { return _paragraphUnit; } }
		
		/// <summary>
		/// Carries the unit so that handlers can update its metadata from a field tag such as ref
		/// or tc.
		/// </summary>
		public FieldParagraphUnitFound(IParagraphUnit paragraphUnit)
		{
			_paragraphUnit = paragraphUnit;
		}
	}
}
