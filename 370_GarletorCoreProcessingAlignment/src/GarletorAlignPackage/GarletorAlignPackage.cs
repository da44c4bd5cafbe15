using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Core.Processing.Alignment.GarletorAlignPackage
{
	/// <summary>
	/// An aligned pair of documents as an alignment file holds it: one paragraph unit whose source holds the left
	/// document's segments and whose target holds the right document's, the alignments between them (segments named
	/// by that paragraph unit's id and their own), and how they were aligned. The aligned bilingual file is where the
	/// paragraph unit is written on its way into the alignment file.
	/// </summary>
	public class GarletorAlignPackage
	{
		public GarletorAlignPackage()
		{
			Alignments = new List<AlignmentData>();
			AlignmentSettingsInfo = new AlignmentSettingsInfo();
		}

		public AlignmentSettingsInfo AlignmentSettingsInfo { get; set; }

		public IParagraphUnit ParagraphUnit { get; set; }

		public List<AlignmentData> Alignments { get; set; }

		public string AlignedBilingualFilePath { get; set; }
	}
}
