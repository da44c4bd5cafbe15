namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
	/// <summary>
	/// What a Para holds: its ParaLines (or content the filter does not read).
	/// </summary>
	internal interface IParaContent
	{
	}
}
