/*
 * Round-trips one translation unit through the content-model converters and its JSON string form.
 * The path runs from units to a document, to a string, back to a document, then back to units. The
 * unit carries a paired tag, a text placeholder, a resource id, system fields, a custom field and
 * a machine-translation origin, and each is compared after the trip.
 */
using System;
using System.Globalization;
using Document = Garletor.Core.Bcm.BcmModel.Document;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Xunit;

namespace ServerConnection.Tests
{
    /// <summary>
    /// The translation units the translation memory client sends to the server and reads back, in the
    /// content model (as JSON on the wire).
    /// </summary>
    public class TranslationUnitContentModelTests
    {
        [Fact]
        public void A_unit_keeps_its_tags_fields_and_system_fields_through_the_wire()
        {
            var tu = new TranslationUnit(Segment("en-US", "Press ", "Save", " or {0}"), Segment("de-DE", "Drücken Sie ", "Speichern", " oder {0}"))
            {
                ResourceId = new PersistentObjectToken(7, Guid.NewGuid()),
                Origin = TranslationUnitOrigin.MachineTranslation,
                OriginSystem = "engine"
            };
            tu.SystemFields.CreationUser = "ann";
            tu.SystemFields.ChangeDate = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            tu.FieldValues.Add(new SingleStringFieldValue("Client", "ACME"));
            var converters = new BcmTuConverters();

            string wire = converters.TranslationUnitsToBcm(new[] { tu }).SerializeToString();
            // DeserializeFromString is called with true; Assert.Single requires the document to
            // yield exactly one unit back.
            TranslationUnit back = Assert.Single(converters.BcmToTranslationUnits(Document.DeserializeFromString(wire, true)));

            // Segments are compared through their ToString forms, on both source and target.
            Assert.Equal(tu.SourceSegment.ToString(), back.SourceSegment.ToString());
            Assert.Equal(tu.TargetSegment.ToString(), back.TargetSegment.ToString());
            Assert.Equal("de-DE", back.TargetSegment.CultureName);
            Assert.Equal(7, back.ResourceId.Id);
            Assert.Equal("ann", back.SystemFields.CreationUser);
            // The read-back date goes through ToUniversalTime so the comparison does not depend on
            // the kind the reader gives it.
            Assert.Equal(tu.SystemFields.ChangeDate, back.SystemFields.ChangeDate.ToUniversalTime());
            Assert.Equal("ACME", back.FieldValues["Client"].GetValueString());
            Assert.Equal(TranslationUnitOrigin.MachineTranslation, back.Origin);
            Assert.Equal("engine", back.OriginSystem);
        }

        /// <summary>
        /// The text before, a paired tag around the middle text, then the end text with a placeholder
        /// for "{0}".
        /// </summary>
        private static Segment Segment(string culture, string before, string tagged, string after)
        {
            var segment = new Segment(new CultureInfo(culture));
            segment.Add(before);
            // Start and end tags share id 1, so they form one pair around the middle text; the
            // placeholder gets id 2.
            segment.Add(new Tag(TagType.Start, "b", 1));
            segment.Add(tagged);
            segment.Add(new Tag(TagType.End, "b", 1));
            // Every "{0}" is cut from the end text and one placeholder is appended last. For
            // example, " or {0}" becomes the text " or " followed by placeholder tag 2, whose text
            // is "{0}". A "{0}" placed anywhere else in the string would still end up as a
            // placeholder at the end.
            segment.Add(after.Replace("{0}", string.Empty));
            segment.Add(new Tag(TagType.TextPlaceholder, "p", 2, 0, "{0}"));
            return segment;
        }
    }
}
