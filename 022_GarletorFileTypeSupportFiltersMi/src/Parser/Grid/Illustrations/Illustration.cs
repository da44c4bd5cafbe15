using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal abstract class Illustration
    {
        public abstract void AcceptVisitor(SheetVisitor visitor);
        
        /// <summary>
        /// The text box processor checks this for FormControl to pick the form context.
        /// </summary>
        public IllustrationType Type { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public IllustrationPosition Position { get; set; }

        /// <summary>
        /// Represents the content of Title attribute of any valid :cNvPr element
        /// from p namespace like:
        /// - p:blipFill
        /// - p:cxnSp   
        /// - p:pic       
        /// - p:sp 
        /// - p:ext              
        /// - p:graphicFrame              
        /// - p:grpSp                       
        /// </summary>
        public string AlternativeTextTitle { get; set; }

        /// <summary>
        /// Represents the content of Description attribute of any valid :cNvPr element
        /// from p namespace like:
        /// - p:blipFill
        /// - p:cxnSp   
        /// - p:pic       
        /// - p:sp 
        /// - p:ext              
        /// - p:graphicFrame              
        /// - p:grpSp                       
        /// </summary>
        public string AlternativeTextDescription { get; set; }

        public IllustrationHyperlink Hyperlink { get; set; }

        /// <summary>
        /// The file name of the illustration (for media files). 
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The processors check this flag against the hidden-content setting.
        /// </summary>
        public bool IsHidden { get; set; }
        
        /// <summary>
        /// Tracks whether the parent illustration is hidden, kept apart from this illustration's
        /// own IsHidden.
        /// </summary>
        public bool ParentIllustrationIsHidden { get; set; }
    }
}
