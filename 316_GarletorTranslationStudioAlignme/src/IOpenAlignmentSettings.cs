
/*
 * Declares three settable folder path strings: source, target and align source.
 */
namespace Garletor.TranslationStudio.AlignmentEditor
{
	interface IOpenAlignmentSettings
	{
		string SourceFolder { get; set; }
		string TargetFolder { get; set; }
		string GarletorAlignSourceFolder { get; set; }
	}
}
