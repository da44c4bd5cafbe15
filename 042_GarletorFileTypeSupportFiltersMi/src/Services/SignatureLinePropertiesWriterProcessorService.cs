/*
 * Carries signature line fields from paragraph units back into signature line markup.
 * RecreateSignatureLineProperties reads the shape id, signature line id and property type stored
 * as metadata on each unit from SignatureLineWriterContext. It fills one SignatureLineProperty per
 * shape with the unit's converted text. ProcessEntity later looks a property up by the entity's id
 * attribute and writes its Name, Title and Email into the suggested signer attributes, so it finds
 * a property only after that property has been added to the shared context.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class SignatureLinePropertiesWriterProcessorService
    {
        private readonly SignatureLineWriterContext _signatureLineWriterContext;
        private readonly ParagraphTextConversionService _paragraphTextConversionService;

        public SignatureLinePropertiesWriterProcessorService(SignatureLineWriterContext signatureLineWriterContext, ParagraphTextConversionService paragraphTextConversionService)
        {
            _signatureLineWriterContext = signatureLineWriterContext;
            _paragraphTextConversionService = paragraphTextConversionService;
        }

        public virtual void RecreateSignatureLineProperties()
        {
            var paragraphUnits = _signatureLineWriterContext.GetParagraphUnits();
            foreach (var paragraphUnit in paragraphUnits)
            {
                var signatureLinePropertyType = paragraphUnit.GetDefaultContextMetadata("SignatureLinePropertyType");
                var shapeId = paragraphUnit.GetDefaultContextMetadata("ShapeId");
                var signatureLineId = paragraphUnit.GetDefaultContextMetadata("SignatureLineId");
                // A unit lacking the shape id or signature line id, or whose type string does not
                // parse case-sensitively into SignatureLinePropertyType, is skipped entirely.
                if (shapeId != null && signatureLineId != null &&
                    Enum.TryParse(signatureLinePropertyType, false, out SignatureLinePropertyType propertyType))
                {
                    // The unit's content, converted back by ParagraphTextConversionService, is the
                    // value stored on the property.
                    var unprotectedValue = _paragraphTextConversionService.BackwardEntityConversion(paragraphUnit);

                    var currentSignatureLineProperty =
                        _signatureLineWriterContext.GetSignatureLinePropertyByShapeId(shapeId);

                    // Properties are matched by shape id, so the name, title and email units of
                    // one shape fill a single property; the first unit seen for a shape creates it
                    // with that unit's signature line id.
                    if (currentSignatureLineProperty == null)
                    {
                        currentSignatureLineProperty = new SignatureLineProperty { ShapeId = shapeId, Id = signatureLineId };
                        _signatureLineWriterContext.AddSignatureLineProperty(currentSignatureLineProperty);
                    }

                    // A type other than these three sets no field, though the property may already
                    // have been created above.
                    switch (propertyType)
                    {
                        case SignatureLinePropertyType.Name:
                            currentSignatureLineProperty.Name = unprotectedValue;
                            break;
                        case SignatureLinePropertyType.Title:
                            currentSignatureLineProperty.Title = unprotectedValue;
                            break;
                        case SignatureLinePropertyType.Email:
                            currentSignatureLineProperty.Email = unprotectedValue;
                            break;
                    }
                }
            }
        }

        public virtual string ProcessEntity(Entity entity)
        {
            // An entity without an id, or whose id has no property in the context, comes back
            // serialized unchanged.
            var signatureLineId = entity.GetAttributeValue("id");
            if (signatureLineId == null)
            {
                return entity.ToString();
            }
            // Lookup here is by signature line id, not by the shape id used when the properties
            // were built.
            var currentSignatureLineProperty = _signatureLineWriterContext.GetSignatureLinePropertyById(signatureLineId);
            if (currentSignatureLineProperty == null)
            {
                return entity.ToString();
            }

            SetEntityAttributes(entity, currentSignatureLineProperty);
            return entity.ToString();
        }

        private static void SetEntityAttributes(Entity entity, SignatureLineProperty currentSignatureLineProperty)
        {
            // A property field that no unit filled is null and is passed on as such.
            UpdateEntityAttribute(entity, "o:suggestedsigner", currentSignatureLineProperty.Name);
            UpdateEntityAttribute(entity, "o:suggestedsigner2", currentSignatureLineProperty.Title);
            UpdateEntityAttribute(entity, "o:suggestedsigneremail", currentSignatureLineProperty.Email);
        }

        private static void UpdateEntityAttribute(Entity entity, string attribute, string newValue)
        {
            var attributeValue = entity.GetAttributeValue(attribute);
            // Only attributes already present with a non-empty value are replaced; missing or
            // empty ones stay as they are, so no attribute is ever added to the markup.
            if (string.IsNullOrEmpty(attributeValue))
            {
                return;
            }

            entity.SetAttribute(attribute, newValue);
        }
    }
}
