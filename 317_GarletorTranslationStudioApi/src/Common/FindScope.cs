namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// Range limits a search to a content range, Document covers the whole document.
	/// </summary>
	public enum FindScope
	{
		Range, 
		Document
	}
}
