using Newtonsoft.Json;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// Represents a collection of settings for the IDML filter.
    /// </summary>
    public class SettingsCollection
    {
        /// <summary>
        /// Each setting is created lazily on first read, so the getters never return null to
        /// callers.
        /// </summary>
        private FontMappingUtil _fontMapping;
        private ParagraphStyleMappings _paragraphStyleMappings;
        private CommonSettings _commonSettings;
        
        /// <summary>
        /// Gets or sets the common settings.
        /// </summary>
        /// <value>
        /// The common settings.
        /// </value>
        public CommonSettings Common
        {
            get
            {
                if (_commonSettings == null)
                {
                    _commonSettings = new CommonSettings();
                }

                return _commonSettings;
            }         
            set
            {      
                // Assigning null is allowed; the next read of Common then creates a new default
                // CommonSettings in its place.
                _commonSettings = value;
            }
        }

        /// <summary>
        /// Gets or sets the paragraph style mappings.
        /// </summary>
        /// <value>
        /// The paragraph style mappings.
        /// </value>
        public ParagraphStyleMappings ParagraphStyleMappings
        {
            get
            {
                if (_paragraphStyleMappings == null)
                {
                    _paragraphStyleMappings = new ParagraphStyleMappings();
                }

                return _paragraphStyleMappings;
            }
            set
            {
                // Setting null here likewise resets the mappings, since the getter builds a new
                // empty ParagraphStyleMappings on the next read.
                _paragraphStyleMappings = value;
            }
        }

        /// <summary>
        /// Gets or sets the font mapping.
        /// </summary>
        /// <value>
        /// The font mapping.
        /// </value>
        public FontMappingUtil FontMapping
        {
            get
            {
                if (_fontMapping == null)
                {
                    _fontMapping = new FontMappingUtil();
                }

                return _fontMapping;
            }
            set
            {
                // A null FontMapping is replaced by a new FontMappingUtil on the next read, which
                // drops any mappings the previous one held.
                _fontMapping = value;
            }
        }
    }
}
