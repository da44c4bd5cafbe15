namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html
{
	internal class SegmentReferenceBuilder
	{
		/// <summary>
		/// Example: paragraph "p1", segment "3" gives "SDLSDLSDLp1GARLETOR3SDLSDL"; the fixed
		/// affixes let the marker be found again in the rendered document.
		/// </summary>
		public virtual string BuildSegmentReference(string paragraphUnitId, string segmentId)
		{
			string output = string.Format("SDLSDLSDL{0}GARLETOR{1}SDLSDL", paragraphUnitId, segmentId);
			return output;
		}
	}
}
