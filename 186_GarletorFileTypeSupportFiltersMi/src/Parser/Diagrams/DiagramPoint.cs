/*
 * An illustration for one diagram point, identified by model id, that collects the entities of its
 * text.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using System.Collections.Generic;

	using Core.Illustrations;
	using Core.Infrastructure.MarkupReader;
	using Drawings;

	internal class DiagramPoint : Illustration
	{
		public List<Entity> TextBody { get; private set; }
		public string ModelId { get; set; }

		/// <summary>
		/// Each point starts with empty text and hyperlink lists and its own position object.
		/// </summary>
		public DiagramPoint()
		{
			TextBody = new List<Entity>();
			Position = new IllustrationPosition();
			HyperlinksInsideTextBody = new List<IllustrationHyperlink>();
		}
	}
}
