namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
	/// <summary>
	/// What a TextLine (the text of a graphic) holds: strings, characters and fonts.
	/// </summary>
	internal interface ITextLineContent : RoutesInfrastructure.IMessage
	{
	}
}
