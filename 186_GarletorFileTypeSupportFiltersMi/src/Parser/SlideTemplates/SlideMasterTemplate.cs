/*
 * Holds one slide master's theme id, text styles and placeholders, and owns the layout templates
 * built on it. Layouts are created here so that each one knows its master and reads right to left
 * when the master does. Placeholder data meant for a layout is passed on by layout id. The
 * master's own placeholders can be copied down to a layout and restyled from MasterTextStyles.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    /// <summary>
    /// A slide master: its theme, its text styles, its placeholders and the layouts built on it.
    /// </summary>
    internal class SlideMasterTemplate : SlideTemplate
    {
        /// <summary>
        /// Kept only to hand to each layout created by PrepareNewSlideLayout.
        /// </summary>
        private readonly bool _readContentRightToLeft;
        private readonly List<PlaceholderShapeData> _placeholderShapes = new List<PlaceholderShapeData>();
        private readonly List<SlideLayoutTemplate> _slideLayouts = new List<SlideLayoutTemplate>();

        public SlideMasterTemplate(Relationship templateFileRelationship, string themeId, bool readContentRightToLeft)
            : base(templateFileRelationship, readContentRightToLeft)
        {
            ThemeId = themeId;
            _readContentRightToLeft = readContentRightToLeft;
            // Both start as new objects, so they are non-null until DefaultTextStyles is set
            // otherwise.
            DefaultTextStyles = new TextListStyles();
            MasterTextStyles = new MasterTextStyles();
        }

        public string ThemeId { get; }

        public TextListStyles DefaultTextStyles { get; set; }

        public MasterTextStyles MasterTextStyles { get; }

        public SlideLayoutTemplate PrepareNewSlideLayout(Relationship templateFileRelationship)
        {
            var slideLayout = new SlideLayoutTemplate(templateFileRelationship, this, _readContentRightToLeft);
            _slideLayouts.Add(slideLayout);
            return slideLayout;
        }

        public void AddSlideMasterPlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
        {
            // Nothing is replaced here: a second placeholder of the same type and index is
            // appended, and lookups return the earlier one.
            _placeholderShapes.Add(placeholderShapeData);
        }

        public void AddSlideLayoutPlaceholderShapeData(string slideLayoutId, PlaceholderShapeData placeholderShapeData)
        {
            GetSlideLayout(slideLayoutId)?.AddPlaceholderShapeData(placeholderShapeData);
        }

        /// <summary>
        /// Gives the layout the master's placeholders it does not redefine.
        /// </summary>
        public void InheritPlaceholderShapesToSlideLayout(string slideLayoutId)
        {
            var slideLayout = GetSlideLayout(slideLayoutId);
            if (slideLayout == null)
            {
                return;
            }

            // A master placeholder with index 0 counts as present when the layout has any
            // placeholder of its type; otherwise the indexes must agree. So a master body at index
            // 1 is still copied to a layout whose only body has index 2. Cloning keeps the
            // layout's copy apart from the master's entry.
            foreach (var placeholderShape in _placeholderShapes.Where(shape => slideLayout.GetExistingPlaceholderShapeData(shape.Type, shape.Index) == null))
            {
                slideLayout.AddPlaceholderShapeData(placeholderShape.Clone());
            }
        }

        /// <summary>
        /// Gives each placeholder the master's text styles of its kind.
        /// </summary>
        public void UpdatePlaceholderShapesFromMasterTextStyles()
        {
            foreach (var placeholderShape in _placeholderShapes)
            {
                // This replaces TextStyles on the master's own entries only; clones already given
                // to layouts keep the styles they had when copied.
                placeholderShape.TextStyles = MasterTextStyles.GetStyles(placeholderShape.Type);
            }
        }

        public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
        {
            // An index of 0 returns the first placeholder of the type, whatever its index.
            return _placeholderShapes.FirstOrDefault(shape => shape.Matches(type, index));
        }

        private SlideLayoutTemplate GetSlideLayout(string slideLayoutId)
        {
            return _slideLayouts.FirstOrDefault(layout => layout.TemplateId == slideLayoutId);
        }
    }
}
