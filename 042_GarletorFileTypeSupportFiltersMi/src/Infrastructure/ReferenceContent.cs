#region Using Directives

using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure
{
	/// <summary>
	/// The idea of this class is to make available the proper content 
	/// that will be written inside of location of the reference content (footnote/endnote).
	/// The content of footnote/endnote content is composed of one or more Paragraphs.
	/// The MetadataHandlerXmlElement class processes everything under Paragraph element(especally the footnote xlm element)
	/// in one element call because it is greedy so when a new style is detected in the footnote content it will return 
	/// the markup content up to that point, start a new Paragraph then continue with the first Run element instead of 
	/// processing everything in the second run of the content(because of the issue on IF-327(Comment)) 
	/// to the last run element. The problem with that is that the last text element found contains the footnote content
	/// all together for all styles inside of the Run elements that are still to be processed. So we have to ignore 
	/// the extra retrieved content(only content belonging to the same run style as the run style is disregarded) from previous Runs
	/// tags and use the proper retrieved content extraxted by specific Run tags. What we are saving in this class 
	/// is the entities list and the retrieved content based on the run style that was ignored, the markup content up to this point 
	/// surrounded with start and footnote tags. For the IF-514(Comment) issue the content is placed inside of Runs!
	/// </summary>
	internal class ReferenceContent
	{
		#region Properties

		/// <summary>
		/// Content surrounded by Area tag.
		/// </summary>
		public StringBuilder RetrievedContent { get; private set; }

		/// <summary>
		/// List of entities to process.
		/// </summary>
		private readonly List<Entity> _entities;
		/// <summary>
		/// The list is handed out as is, so changes made through it show in the next
		/// UpdateRetrievedContent call but not in RetrievedContent until then.
		/// </summary>
		public List<Entity> Entities
		{
			get { return _entities; }
		}

		/// <summary>
		/// Run style in progress.
		/// </summary>
		public string RunStyleName { get; private set; }

		/// <summary>
		/// Content Not touching the Run
		/// </summary>
		public bool IsOutsideOfRun { get; private set; }

		/// <summary>
		/// Checks if the reference note ended
		/// </summary>		
		public bool HasFootnoteEnded { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReferenceContent"/> class.
		/// </summary>
		/// <param name="entities">collection of Entities</param>
		public ReferenceContent(List<Entity> entities, string runStyleName, bool isOutsideOfRun, bool isFootnoteEnd)
		{
			// The caller's list is kept, not copied; entities added or removed later are picked up
			// only when the content is rebuilt.
			_entities = entities;
			RunStyleName = runStyleName;
			IsOutsideOfRun = isOutsideOfRun;
			HasFootnoteEnded = isFootnoteEnd;

			// Built once here so RetrievedContent is never null after construction.
			UpdateRetrievedContent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Updates retrieved content
		/// </summary>
		public void UpdateRetrievedContent()
		{
			// ref: IF-1054(Comment)
			RetrievedContent = new StringBuilder();

			// build content
			BuildRetrievedContent();
		}

		/// <summary>
		/// Builds the retrieved content.
		/// </summary>
		private void BuildRetrievedContent()
		{
			// Entities are appended in list order, so the output markup keeps the order of the
			// source runs.
			foreach (Entity entity in _entities)
			{
				// ref: IF-1054(Comment)
				if (entity.Name == "m:r")
				{
					// A math run is always rewritten and appended whole, whatever its prefix or
					// type, and skips the filter below.
					ReplaceMathRunWithWordRun(entity);
					continue;
				}

				// Every "w" entity is kept, text included; other entities are kept only when they
				// are markup that is not empty, so their text and CDATA are dropped.
				if (entity.NamespacePrefix == "w" || (entity.EntityType != EntityType.Text && entity.EntityType != EntityType.Whitespace
					&& !entity.IsEmptyTag()))
				{
					RetrievedContent.Append(entity);
				}
			}
		}

		/// <summary>
		/// For .docx (2007) files, m:r is mapped to a m:r (only an Open/Close markup tag pair).
		/// For .docx (2013) files, m:r is mapped to w:r run elements with related tags(w:rPr, w:t [with potential xml:space preserve])
		/// </summary>
		/// <param name="entity"></param>
		private void ReplaceMathRunWithWordRun(Entity entity)
		{
			// For .docx (2007) files, m:r is mapped to a m:r (only an Open/Close markup tag pair).
			// For .docx (2013) files, m:r is mapped to w:r run elements with related tags (w:rPr, w:t [with potential xml:space preserve])
			string modifiedMathMarkup = entity.ToString().Replace("<m:r>", "<w:r>").Replace("</m:r>", "</w:r>");
			// Only the exact "<m:r>" and "</m:r>" forms are renamed; an m:r start tag carrying
			// attributes keeps its m: prefix.
			RetrievedContent.Append(modifiedMathMarkup);
		}

		#endregion
	}
}
