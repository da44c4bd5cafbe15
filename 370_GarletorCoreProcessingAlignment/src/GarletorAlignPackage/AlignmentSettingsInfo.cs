using Garletor.Core.Processing.Alignment.Common;

namespace Garletor.Core.Processing.Alignment.GarletorAlignPackage
{
	/// <summary>
	/// What an alignment package records of how it was made: the alignment mode, the languages of its left and right
	/// documents (culture names), the translation memory it is meant for (its address; empty for none) and the
	/// version of the package format.
	/// </summary>
	public class AlignmentSettingsInfo
	{
		public AlignmentMode AlignmentMode { get; set; }

		public string LeftDocumentLanguage { get; set; }

		public string RightDocumentLanguage { get; set; }

		public string TmPath { get; set; }

		public int Version { get; set; }
	}
}
