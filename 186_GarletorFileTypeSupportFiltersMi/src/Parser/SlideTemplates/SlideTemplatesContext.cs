/*
 * Holds the slide master and slide layout templates built while parsing and finds them by template
 * id. A master is created directly, but a layout can only be created through an existing master,
 * which builds it. The context also keeps each new layout in its own flat list, so lookups by
 * layout id need no master id. Most other methods look up the master or layout by id and hand the
 * call to it. An id that matches nothing gives null or does nothing, so a master must be prepared
 * before its layouts, placeholder data or text styles can be attached.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
    using System.Collections.Generic;
    using System.Linq;

    internal class SlideTemplatesContext
    {
        /// <summary>
        /// Every master prepared so far, in creation order; lookups scan it from the start.
        /// </summary>
        private readonly List<SlideMasterTemplate> _slideMasters;
        /// <summary>
        /// Every layout created through any master, stored beside the masters so a layout can be
        /// found by its id alone.
        /// </summary>
        private readonly List<SlideLayoutTemplate> _slideLayouts;

        public SlideTemplatesContext()
        {
            _slideMasters = new List<SlideMasterTemplate>();
            _slideLayouts = new List<SlideLayoutTemplate>();
        }

        /// <summary>
        /// Builds the master from the template file relationship, theme id and right-to-left flag,
        /// records it, and returns its id for later calls to use.
        /// </summary>
        public string PrepareNewSlideMaster(Relationship templateFileRelationship, string themeId, bool readContentRightToLeft)
        {
            var slideMaster = new SlideMasterTemplate(templateFileRelationship, themeId, readContentRightToLeft);
            _slideMasters.Add(slideMaster);
            return slideMaster.TemplateId;
        }

        /// <summary>
        /// Returns null, and records nothing, when no master has the given id; otherwise the master
        /// builds the layout and the context also records it so later lookups by layout id can find
        /// it.
        /// </summary>
        public string PrepareNewSlideLayout(string slideMasterId, Relationship templateFileRelationship)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                var slideLayout = slideMaster.PrepareNewSlideLayout(templateFileRelationship);
                _slideLayouts.Add(slideLayout);
                return slideLayout.TemplateId;
            }

            return null;
        }

        /// <summary>
        /// These placeholder, inheritance and text-style calls all do nothing when the master id is
        /// unknown, so a wrong id fails silently rather than throwing.
        /// </summary>
        public void AddSlideMasterPlaceholderShapeData(string slideMasterId, PlaceholderShapeData placeholderShapeData)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                slideMaster.AddSlideMasterPlaceholderShapeData(placeholderShapeData);
            }
        }

        public void AddSlideLayoutPlaceholderShapeData(string slideMasterId, string slideLayoutId, PlaceholderShapeData placeholderShapeData)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                slideMaster.AddSlideLayoutPlaceholderShapeData(slideLayoutId, placeholderShapeData);
            }
        }

        public void InheritMasterPlaceholderShapesToSlideLayout(string slideMasterId, string slideLayoutId)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                slideMaster.InheritPlaceholderShapesToSlideLayout(slideLayoutId);
            }
        }

        public void UpdateMasterPlaceholderShapesFromTextStyles(string slideMasterId)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                slideMaster.UpdatePlaceholderShapesFromMasterTextStyles();
            }
        }

        /// <summary>
        /// Looks the layout up by its own id, so no master id is needed; the index defaults to 0
        /// when the caller does not give one.
        /// </summary>
        public PlaceholderShapeData GetSlideLayoutPlaceholderShapeData(string slideLayoutId, PlaceholderShapeType type, uint index = 0)
        {
            var slideLayout = GetSlideLayoutTemplate(slideLayoutId);
            if (slideLayout != null)
            {
                return slideLayout.GetExistingPlaceholderShapeData(type, index);
            }

            return null;
        }

        public PlaceholderShapeData GetSlideMasterPlaceholderShapeData(string slideMasterId, PlaceholderShapeType type, uint index = 0)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                return slideMaster.GetPlaceholderShapeData(type, index);
            }

            return null;
        }

        /// <summary>
        /// Layouts carry no default text styles of their own here; the value comes from the master
        /// the layout was created under.
        /// </summary>
        public TextListStyles GetSlideLayoutDefaultTextStyles(string slideLayoutId)
        {
            var slideLayout = GetSlideLayoutTemplate(slideLayoutId);
            if (slideLayout != null)
            {
                return slideLayout.MasterTemplate.DefaultTextStyles;
            }

            return null;
        }

        public TextListStyles GetSlideMasterDefaultTextStyles(string slideMasterId)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                return slideMaster.DefaultTextStyles;
            }

            return null;
        }

        public MasterTextStyles GetMasterTextStyles(string slideMasterId)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                return slideMaster.MasterTextStyles;
            }

            return null;
        }

        public void SetDefaultTextStyles(TextListStyles defaultTextStyles, string slideMasterId)
        {
            var slideMaster = GetSlideMasterTemplate(slideMasterId);
            if (slideMaster != null)
            {
                slideMaster.DefaultTextStyles = defaultTextStyles;
            }
        }

        /// <summary>
        /// The theme is resolved through the layout's master, because the theme id is given only
        /// when a master is prepared.
        /// </summary>
        public string GetThemeId(string slideLayoutId)
        {
            var slideLayout = GetSlideLayoutTemplate(slideLayoutId);
            if (slideLayout != null)
            {
                return slideLayout.MasterTemplate.ThemeId;
            }

            return null;
        }

        /// <summary>
        /// Linear scan by string equality; when two templates share an id, only the first one added
        /// is ever returned.
        /// </summary>
        public SlideMasterTemplate GetSlideMasterTemplate(string slideMasterId)
        {
            return _slideMasters.FirstOrDefault(sm => sm.TemplateId == slideMasterId);
        }

        public SlideLayoutTemplate GetSlideLayoutTemplate(string slideLayoutId)
        {
            return _slideLayouts.FirstOrDefault(sl => sl.TemplateId == slideLayoutId);
        }
    }
}
