/*
 * Describes how a paired tag is shown: its formatting group, full, short and closing tag text, and
 * whether it may be hidden. The two-argument constructor sets only Formatting and FullTag, leaving
 * ShortTag and CloseTag null.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
	public class TagPairDescription
	{
        /// <summary>
        /// Both constructors leave this at true, so a tag pair can be hidden unless a caller sets
        /// CanHide to false.
        /// </summary>
        private bool canHide = true;

		public TagPairDescription()
		{
		}

        public TagPairDescription(IFormattingGroup formatting, string formatString)
        {
            Formatting = formatting;
            FullTag = formatString;
        }

        public IFormattingGroup Formatting 
        { 
            get; 
            set; 
        }
        public string FullTag 
        { 
            get; 
            set; 
        }
        public string ShortTag 
        { 
            get; 
            set; 
        }
        public string CloseTag 
        { 
            get; 
            set; 
        }
        public bool CanHide
        {
            get { return canHide; }
            set { canHide = value; }
        }
    }
}
