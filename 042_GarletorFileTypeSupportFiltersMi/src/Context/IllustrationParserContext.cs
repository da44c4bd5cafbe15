/*
 * Tracks illustrations while a document is parsed, using a stack whose top is the current
 * illustration. CreateIllustration pushes a new IllustrationData and, while the top's end tag is
 * not yet processed, nests it as that top's child so it inherits the parent's hidden flag and
 * non-translatable style name. Add attaches incoming paragraph units to the current illustration
 * and to a flat list. The position and alignment setters change the current illustration's
 * Position in place. This class only pushes; removal from the stack goes through
 * IllustrationsStack.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Keeps information used that identifies illustrations, groups, etc.
    /// </summary>
    internal class IllustrationParserContext
    {
        /// <summary>
        /// Set only by SetCurrentIllustrationAsGroup and kept until that method is called again,
        /// even after the illustration leaves the stack.
        /// </summary>
        private IllustrationData _illustrationGroup;
        public Stack<IllustrationData> IllustrationsStack { get { return _illustrationsStack; } }
        public List<IParagraphUnit> ParagraphUnits { get { return _paragraphUnits; } }
        public IllustrationData CurrentIllustrationGroup { get { return _illustrationGroup; } }
        public IllustrationData CurrentIllustration
        {
            get 
            {
                // An empty stack means no illustration is open, so callers get null instead of the
                // exception Peek would throw.
                if (!_illustrationsStack.Any())
                {
                    return null;
                }
                return _illustrationsStack.Peek();
            }
        }
        public List<IllustrationData> ProcessedIllustrations { get { return _processedIllustrations; } }

        public int AlternateContentStartEntityPosition { get; set; }
        public bool AlternateContentFallbackEntityProcessed { get; set; }

        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly List<IllustrationData> _processedIllustrations;
        private readonly Stack<IllustrationData> _illustrationsStack;
        public IllustrationParserContext()
        {
            _illustrationsStack = new Stack<IllustrationData>();
            _paragraphUnits = new List<IParagraphUnit>();
            _processedIllustrations = new List<IllustrationData>();
        }

        public virtual void Add(IParagraphUnit paragraphUnit)
        {
            // Paragraphs outside any illustration, or inside one flagged ShouldNotProcessContent,
            // are dropped and recorded nowhere.
            if (CurrentIllustration == null || CurrentIllustration.ShouldNotProcessContent)
            {
                return;
            }
            // The same unit goes both to the illustration's own list and to the flat
            // ParagraphUnits list.
            CurrentIllustration.IllustrationParagraphs.Add(paragraphUnit);
            _paragraphUnits.Add(paragraphUnit);
        }

        public void CreateIllustration(IllustrationType? illustrationType)
        {
            var newIllustration = new IllustrationData
            {
                IllustrationType = illustrationType
            };
            
            // Nesting depends only on the stack top. An open top becomes the parent. A top whose
            // end tag was processed does not, and the new illustration is pushed without a parent.
            if (AddIllustrationAsChild())
            {
                var parentIllustration = _illustrationsStack.Peek();
                newIllustration.IsHidden = parentIllustration.IsHidden;
                newIllustration.NonTranslatableStyleName = parentIllustration.NonTranslatableStyleName;
                parentIllustration.Children.Add(newIllustration);
            }

            // The new illustration is pushed in every case, so it becomes CurrentIllustration.
            _illustrationsStack.Push(newIllustration);
        }

        private bool AddIllustrationAsChild()
        {
            if (!_illustrationsStack.Any())
            {
                return false;
            }

            var lastAddedIllustration = _illustrationsStack.Peek();

            // For example, after an outer shape's start tag a nested picture becomes its child,
            // but once the outer EndTagWasProcessed is set, the next illustration is not attached
            // to it.
            return lastAddedIllustration != null && !lastAddedIllustration.EndTagWasProcessed;
        }

        public void SetCurrentIllustrationAsGroup()
        {
            _illustrationGroup = CurrentIllustration;
        }

        public virtual void SetCurrentIllustrationPosition(long? horizontal = null, long? vertical = null, int? height = null, int? width = null)
        {
            // Requires an open illustration; with an empty stack CurrentIllustration is null and
            // the Position access throws.
            IllustrationPosition illustrationPosition = CurrentIllustration.Position;
            if (horizontal.HasValue)
            {
                // Horizontal and vertical values are added as offsets while height and width
                // replace; for example, Horizontal 100 followed by calls with 50 and 20 ends at
                // 170.
                illustrationPosition.Horizontal += horizontal.Value;
            }
            if (vertical.HasValue)
            {
                illustrationPosition.Vertical += vertical.Value;
            }
            if (height.HasValue)
            {
                illustrationPosition.Height = height.Value;
            }
            if (width.HasValue)
            {
                illustrationPosition.Width = width.Value;
            }
        }

        public virtual void SetCurrentIllustrationAlignment(IllustrationAlignment? horizontal = null, IllustrationAlignment? vertical = null)
        {
            // Only the alignments passed in are overwritten; a null argument leaves the existing
            // value unchanged.
            IllustrationPosition illustrationPosition = CurrentIllustration.Position;
            if (horizontal.HasValue) 
            {
                illustrationPosition.HorizontalAlign = horizontal.Value;
            }
            if (vertical.HasValue)
            {
                illustrationPosition.VerticalAlign = vertical.Value;
            }
        }
    }
}
