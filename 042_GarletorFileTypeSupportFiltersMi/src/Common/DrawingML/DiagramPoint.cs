/*
 * Describes one diagram node: its paragraph units, position and data-model path, built on the
 * shared illustration base.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML
{
	class DiagramPoint : Illustration.IllustrationBase
	{
		public string DiagramId { get; set; }

		readonly List<IParagraphUnit> _paragraphUnits;
		public List<IParagraphUnit> ParagraphUnits => _paragraphUnits;

		public IllustrationPosition Position { get; set; }

		public DiagramPoint()
		{
			_paragraphUnits = new List<IParagraphUnit>();
			Position = new IllustrationPosition();
		}

		public string DataModelFileRelativePath { get; set; }

		/// <summary>
		/// True when the node has at least one paragraph unit, or when its inherited alternative
		/// text or hyperlink reports data.
		/// </summary>
		public bool HasData => ParagraphUnits.Any() || AlternativeText.HasData || Hyperlink.HasData;
	}
}
