using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
	/// <summary>
	/// This is the base class for a slide template. It properly initializes the file
	/// path as well as the template identifier from the template path.
	/// </summary>
	internal abstract class SlideTemplate
	{
		/// <summary>
		/// This is the parsed SlideContent for this template.
		/// </summary>
		private readonly SlideContent _slideContent;

		/// <summary>
		/// This is the file path of the template.
		/// </summary>
		private readonly Relationship _templateFileRelationship;

		/// <summary>
		/// This is a generated ID for the template and is currently just the temaplte file name.
		/// </summary>
		private readonly string _templateId;

        /// <summary>
		/// This is the parsed content of the template.
		/// </summary>
		public SlideContent Content 
        { 
            get 
            {
                return _slideContent; 
            }
        }

		/// <summary>
		/// The template location.
		/// </summary>
		public Relationship TemplateFileRelationship
        {
            get
            {
                return _templateFileRelationship;
            }
        }
		
        /// <summary>
		/// The template ID.
		/// </summary>
		public string TemplateId
        {
            get
            {
                return _templateId;
            }
        }

		/// <summary>
		/// Constructor that loads the template id from the file path.
		/// </summary>
		/// <param name="templateFileRelationship"></param>
		protected SlideTemplate(Relationship templateFileRelationship, bool readContentRightToLeft)
		{
			_templateFileRelationship = templateFileRelationship;
			// The relationship must not be null and must have a full target path, because the id
			// is read from it here in the constructor.
			_templateId = Path.GetFileName(_templateFileRelationship.FullTargetPath);
			// Every template starts with new, empty slide content; the right-to-left flag is
			// passed on to that content.
			_slideContent = new SlideContent(readContentRightToLeft);
		}
	}
}
