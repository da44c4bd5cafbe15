namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions
{
	/// <summary>
	/// A rule of an element definition's formatting statements: a context format rule, an if/else statement or an
	/// affix.
	/// </summary>
	internal interface IFormattingStatementRule : RoutesInfrastructure.IMessage
	{
	}
}
