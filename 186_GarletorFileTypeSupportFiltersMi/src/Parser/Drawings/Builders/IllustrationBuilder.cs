/*
 * Abstract fluent builder that collects an illustration's properties while its element is read.
 * Each setter stores one value and returns the builder, so calls chain. Subclasses implement Build
 * from the protected fields and use BuildPosition and BuildFontReference, which return null when
 * nothing was read for them. Position and font reference data are private, so these helpers are
 * the only way to read them. Nothing here resets any field, so a builder collects for one
 * illustration.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders
{
    /// <summary>
    /// Gathers what the routes read of an illustration while its element is open, and builds it
    /// when the element ends.
    /// </summary>
    internal abstract class IllustrationBuilder
    {
        protected string id;
        protected string name;
        protected IllustrationType type;
        protected bool isHidden;
        protected string altTextTitle;
        protected string altTextDescription;
        protected int altTextPosition;
        /// <summary>
        /// Null means the shape is not a placeholder; placeholderShapeIndex stays 0 unless set.
        /// </summary>
        protected PlaceholderShapeType? placeholderShapeType;
        protected uint placeholderShapeIndex;
        protected IllustrationHyperlink hyperlinkOverIllustration;
        /// <summary>
        /// Created once per builder and never cleared, so every hyperlink added stays in it.
        /// </summary>
        protected List<IllustrationHyperlink> hyperlinksInsideTextBody = new List<IllustrationHyperlink>();

        private readonly List<Entity> _fontReferenceEntities = new List<Entity>();
        private long _xOffset;
        private long _yOffset;
        private long _width;
        private long _height;
        /// <summary>
        /// Set by any one of the four position setters, so a single offset or extent is enough to
        /// make BuildPosition return a position.
        /// </summary>
        private bool _hasPosition;

        public abstract PowerPointIllustration Build();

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

        public IllustrationBuilder OfPlaceholderShapeType(PlaceholderShapeType placeholderShapeType)
        {
            this.placeholderShapeType = placeholderShapeType;
            return this;
        }

        public IllustrationBuilder WithPlaceholderShapeIndex(uint placeholderShapeIndex)
        {
            this.placeholderShapeIndex = placeholderShapeIndex;
            return this;
        }

        public IllustrationBuilder AsHidden(bool isHidden)
        {
            this.isHidden = isHidden;
            return this;
        }

        public IllustrationBuilder WithAlternativeTextTitle(string altTextTitle)
        {
            this.altTextTitle = altTextTitle;
            return this;
        }

        public IllustrationBuilder WithAlternativeTextDescription(string altTextDescription)
        {
            this.altTextDescription = altTextDescription;
            return this;
        }

        public IllustrationBuilder WithAlternativeTextPosition(int altTextPosition)
        {
            this.altTextPosition = altTextPosition;
            return this;
        }

        public IllustrationBuilder SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
        {
            hyperlinkOverIllustration = hyperlink;
            return this;
        }

        public IllustrationBuilder AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
        {
            hyperlinksInsideTextBody.Add(hyperlink);
            return this;
        }

        public IllustrationBuilder WithXOffset(long xOffset)
        {
            _xOffset = xOffset;
            _hasPosition = true;
            return this;
        }

        public IllustrationBuilder WithYOffset(long yOffset)
        {
            _yOffset = yOffset;
            _hasPosition = true;
            return this;
        }

        public IllustrationBuilder WithWidth(long width)
        {
            _width = width;
            _hasPosition = true;
            return this;
        }

        public IllustrationBuilder WithHeight(long height)
        {
            _height = height;
            _hasPosition = true;
            return this;
        }

        /// <summary>
        /// Entities are kept in the order added and copied out by BuildFontReference.
        /// </summary>
        public IllustrationBuilder AddFontReferenceEntity(Entity entity)
        {
            _fontReferenceEntities.Add(entity);
            return this;
        }

        /// <summary>
        /// The position the offsets and extents read give, or null when none was read (a
        /// placeholder shape then takes its layout's).
        /// </summary>
        protected IllustrationPosition BuildPosition()
        {
            // Example: only WithWidth(100) was called, so the result is Horizontal 0, Vertical 0,
            // Width 100, Height 0, because the unset fields keep their default of zero.
            if (!_hasPosition)
            {
                return null;
            }

            return new IllustrationPosition
            {
                Horizontal = _xOffset,
                Vertical = _yOffset,
                Width = _width,
                Height = _height
            };
        }

        /// <summary>
        /// The shape style's font reference, or null when the shape has none.
        /// </summary>
        protected FontReference BuildFontReference()
        {
            // The list is copied, so entities added after a build do not change a FontReference
            // already built.
            return _fontReferenceEntities.Count == 0 ? null : new FontReference(new List<Entity>(_fontReferenceEntities));
        }
    }
}
