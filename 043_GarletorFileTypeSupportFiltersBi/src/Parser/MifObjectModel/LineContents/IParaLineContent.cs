namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
	/// <summary>
	/// What a ParaLine holds: strings, characters, fonts, markers, cross-references, variables, anchors, conditions,
	/// element boundaries.
	/// </summary>
	internal interface IParaLineContent : RoutesInfrastructure.IMessage
	{
	}
}
