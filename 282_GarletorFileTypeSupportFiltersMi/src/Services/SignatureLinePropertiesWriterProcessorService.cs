/*
 * Carries translated signature line text back into the document on the writing side.
 * RecreateSignatureLineProperties reads the paragraph units held by the writer context, groups
 * their text by shape id into signature line properties, and stores any new ones in that context.
 * ProcessEntity then looks up a property by an entity's id attribute and rewrites its suggested
 * signer attributes before turning the entity back into tag content. ProcessEntity only finds
 * properties already in the writer context, so the recreation step has to run first for translated
 * values to appear.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class SignatureLinePropertiesWriterProcessorService
    {
        #region Private members

        private readonly SignatureLineWriterContext _signatureLineWriterContext;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        #endregion

        #region Constructors

        public SignatureLinePropertiesWriterProcessorService(SignatureLineWriterContext signatureLineWriterContext,
            ParagraphTextConversionService paragraphTextConversionService)
        {
            _signatureLineWriterContext = signatureLineWriterContext;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        #endregion

        #region Public methods

        public virtual void RecreateSignatureLineProperties()
        {
            var paragraphUnits = _signatureLineWriterContext.GetParagraphUnits();

            foreach (var current in paragraphUnits)
            {
                var signatureLineType = current.GetDefaultContextMetadata("SignatureLinePropertyType");
                var shapeId = current.GetDefaultContextMetadata("ShapeId");
                var id = current.GetDefaultContextMetadata("SignatureLineId");

                SignatureLinePropertyType signatureLinePropertyType;
                // Units missing a shape id or a signature line id, or whose type text does not
                // parse case-sensitively as a property type, are skipped unchanged.
                if (shapeId == null || id == null || !Enum.TryParse(signatureLineType, false, out signatureLinePropertyType))
                {
                    continue;
                }

                var value = _paragraphTextConversionService.BackwardEntityConversionInAttributes(current);
                // Several units share a shape id, one per property: the first creates the
                // property, and later ones fill further fields on the same object.
                var signatureLineProperty = _signatureLineWriterContext.GetSignatureLinePropertyByShapeId(shapeId);
                if (signatureLineProperty == null)
                {
                    signatureLineProperty = new Common.Illustration.SignatureLineProperty { ShapeId = shapeId, Id = id };
                    _signatureLineWriterContext.AddSignatureLineProperty(signatureLineProperty);
                }

                switch (signatureLinePropertyType)
                {
                    case SignatureLinePropertyType.Name:
                        signatureLineProperty.Name = value;
                        break;
                    case SignatureLinePropertyType.Title:
                        signatureLineProperty.Title = value;
                        break;
                    case SignatureLinePropertyType.Email:
                        signatureLineProperty.Email = value;
                        break;
                }
            }
        }

        public virtual string ProcessEntity(Entity entity)
        {
            // Entities without an id attribute, or whose id matches no stored property, are
            // rendered unchanged.
            var id = entity.GetAttributeValue("id");
            if (id == null)
            {
                return entity.ToTagContent();
            }

            var currentSignatureLineProperty = _signatureLineWriterContext.GetSignatureLinePropertyById(id);
            if (currentSignatureLineProperty == null)
            {
                return entity.ToTagContent();
            }

            SetEntityAttributes(entity, currentSignatureLineProperty);

            return entity.ToTagContent();
        }

        private static void SetEntityAttributes(Entity entity,
            Common.Illustration.SignatureLineProperty currentSignatureLineProperty)
        {
            UpdateEntityAttribute(entity, "o:suggestedsigner", currentSignatureLineProperty.Name);
            UpdateEntityAttribute(entity, "o:suggestedsigner2", currentSignatureLineProperty.Title);
            UpdateEntityAttribute(entity, "o:suggestedsigneremail", currentSignatureLineProperty.Email);
        }

        private static void UpdateEntityAttribute(Entity entity, string attribute, string newValue)
        {
            var oldValue = entity.GetAttributeValue(attribute);
            // Only attributes that already have a non-empty value are replaced, so no new
            // attribute is added here.
            if (string.IsNullOrEmpty(oldValue))
            {
                return;
            }

            entity.SetAttribute(attribute, newValue);
        }

        #endregion
    }
}
