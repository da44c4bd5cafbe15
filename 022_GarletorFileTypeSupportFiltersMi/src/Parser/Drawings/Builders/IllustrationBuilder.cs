/*
 * Base for the fluent illustration builders. The With methods record shared illustration fields
 * and return the builder for chaining, and each subclass's Build turns them into its own
 * Illustration type. Position is kept as four private long values that subclasses read only
 * through BuildPosition. Anything never set stays at its default: null strings, zero offsets and
 * sizes, false flags. parentIsHidden has no setter here and is assigned by the subclass
 * constructors.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal abstract class IllustrationBuilder
    {
        protected string id;
        protected string name;
        /// <summary>
        /// Only the subclasses that copy it use it. GraphicFrameBuilder and GroupBuilder set Type
        /// on their own.
        /// </summary>
        protected IllustrationType type;
        protected string alternativeTextTitle;
        protected string alternativeTextDescription;
        protected IllustrationHyperlink illustrationHyperlink;
        protected string fileName;
        protected bool isHidden;
        /// <summary>
        /// Filled from the constructor argument of each subclass rather than through a With method.
        /// </summary>
        protected bool parentIsHidden;

        /// <summary>
        /// Offsets and sizes are stored exactly as passed, with no unit conversion or range check.
        /// </summary>
        private long _xOffset;
        private long _yOffset;
        private long _width;
        private long _height;
        
        public abstract Illustration Build();

        public IllustrationBuilder WithId(string id)
        {
            this.id = id;
            return this;
        }

        public IllustrationBuilder WithName(string name)
        {
            this.name = name;
            return this;
        }

        public IllustrationBuilder OfType(IllustrationType type)
        {
            this.type = type;
            return this;
        }

        public IllustrationBuilder WithXOffset(long xOffset)
        {
            _xOffset = xOffset;
            return this;
        }

        public IllustrationBuilder WithYOffset(long yOffset)
        {
            _yOffset = yOffset;
            return this;
        }

        public IllustrationBuilder WithWidth(long width)
        {
            _width = width;
            return this;
        }

        public IllustrationBuilder WithHeight(long height)
        {
            _height = height;
            return this;
        }

        public IllustrationBuilder WithAlternativeTextTitle(string altTextTitle)
        {
            alternativeTextTitle = altTextTitle;
            return this;
        }

        public IllustrationBuilder WithAlternativeTextDescription(string altTextDescription)
        {
            alternativeTextDescription = altTextDescription;
            return this;
        }

        public IllustrationBuilder WithHyperlink(IllustrationHyperlink hyperlink)
        {
            illustrationHyperlink = hyperlink;
            return this;
        }

        public IllustrationBuilder WithFileName(string fileName)
        {
            this.fileName = fileName;
            return this;
        }

        public IllustrationBuilder WithHiddenState(bool state)
        {
            isHidden = state;
            return this;
        }

        /// <summary>
        /// Makes a new position from the current values on each call. For example,
        /// WithXOffset(100).WithWidth(50) gives Horizontal 100, Vertical 0, Width 50, Height 0.
        /// </summary>
        protected IllustrationPosition BuildPosition()
        {
            return new IllustrationPosition
            {
                Horizontal = _xOffset,
                Vertical = _yOffset,
                Width = _width,
                Height = _height
            };
        }
    }
}
