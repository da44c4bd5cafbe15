/*
 * Holds where a slide lives. The relation id and the two paths are fixed at construction.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal class SlideReference
	{
		private readonly string _relativeSlidePath;
		private readonly string _slideRelationId;
		private readonly string _slidePath;

		public string SlideRelationId
		{
			get { return _slideRelationId; }
		}

		public string SlidePath
		{
			get { return _slidePath; }
		}

		public string RelativeSlidePath
		{
			get { return _relativeSlidePath; }
		}

		/// <summary>
		/// SlideId stays writable after construction. SlideStructureInfoPreProcessRoute reads
		/// whatever value was assigned before it runs and stores it as metadata.
		/// </summary>
		public string SlideId { get; set; }

		public SlideReference(string slideRelationId, string slidePath, string relativeSlidePath)
		{
			_slideRelationId = slideRelationId;
			_slidePath = slidePath;
			_relativeSlidePath = relativeSlidePath;
		}
	}
}
