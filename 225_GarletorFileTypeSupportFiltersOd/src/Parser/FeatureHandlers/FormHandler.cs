/*
 * Marks localizable text in form control elements. ProcessFormElement checks the part's tag
 * against a fixed list of control start tags. For each match, it calls AddLocalizableContent for
 * three attributes. That method asks the factory for sub-segment properties whenever the attribute
 * name appears in the tag text. Property elements qualify only when their property name is
 * HelpText.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    internal class FormHandler
    {
        private readonly List<Tags> formControlsList = new List<Tags>
        {
            Tags.FormButtonStart,
            Tags.FormRadioStart,
            Tags.FormFrameStart,
            Tags.FormFixedTextStart,
            Tags.FormColumnStart,
            Tags.FormCheckBoxStart,
            Tags.FormPropertyStart,
            Tags.FormComboBoxStart,
            Tags.FormFileStart
        };
        private IPropertiesFactory propertiesFactory;

        public FormHandler(IPropertiesFactory propertiesFactory)
        {
            this.propertiesFactory = propertiesFactory;
        }

        public void ProcessFormElement(OdfPart newElement)
        {
            if (formControlsList.Contains(newElement.Tag.TagID))
            {
                AddLocalizableContent(newElement, "form:label");
                AddLocalizableContent(newElement, "form:current-value");
                AddLocalizableContent(newElement, "office:string-value");
            }
        }

        public void AddLocalizableContent(OdfPart newElement, string attribute)
        {
            var formControlText = newElement.Tag.Text;
            // Every non-property control passes; a property element passes only when its
            // form:property-name value is "HelpText".
            if (newElement.Tag.TagID != Tags.FormPropertyStart ||
                    (newElement.Tag.TagID == Tags.FormPropertyStart &&
                    StringHelper.AttributeValue(newElement.Tag.Text, "form:property-name") == "HelpText"))
            {
                // Plain substring search, so the name also matches inside longer text of the tag.
                var start = formControlText.IndexOf(attribute);
                if (start != -1)
                {
                    // The list is created on first use and each matching attribute appends one
                    // more entry.
                    if (newElement.SubSegmentProperties == null)
                        newElement.SubSegmentProperties = new List<ISubSegmentProperties>();
                    newElement.SubSegmentProperties.Add(propertiesFactory.CreateSubSegmentProperties(formControlText, attribute));
                }
            }
        }
    }
}
