/*
 * Turns XLIFF 2 inline elements (standalone codes, spanning codes and their start and end halves,
 * and marked spans) into tag text by driving one shared XmlTagBuilder. Each public Build method
 * opens a tag on the builder as an empty, start or end tag, adds attributes in a fixed order
 * through private helpers, and then calls Build to get the string. Most helpers write an attribute
 * only when its value is present or differs from a default, so the output carries mainly
 * non-default settings. The builder field holds the tag in progress from the opening call until
 * Build, so each public method finishes its tag before another one begins.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.Xliff2.Constants;
using Garletor.FileTypeSupport.Filters.Xliff2.Helpers;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Modules.FormatStyle;
using Localization.Xliff.OM.Modules.SizeRestriction;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal class TagContentBuilderService : ITagContentBuilderService
    {
        /// <summary>
        /// The single builder that every Build method reuses; it keeps the current tag's name and
        /// attributes between the opening call and Build.
        /// </summary>
        private readonly XmlTagBuilder _xmlTagBuilder;

        public TagContentBuilderService()
        {
            _xmlTagBuilder = new XmlTagBuilder();
        }

        /// <summary>
        /// Produces an empty cp tag whose hex attribute is the given text, written without any
        /// checking or reformatting.
        /// </summary>
        public string BuildCodePointTagContent(string hexCode)
        {
            return _xmlTagBuilder.EmptyTag("cp")
                .AddAttribute("hex", hexCode)
                .Build();
        }

        /// <summary>
        /// Builds an empty ph tag; like the other code builders, it skips optional attributes whose
        /// value is null, and it also skips equiv when that value is empty.
        /// </summary>
        public string BuildStandaloneCodeTagContent(StandaloneCode standaloneCode)
        {
            // The fluent result is discarded here; the following helpers keep adding to the same
            // builder field, which Build then finishes.
            _xmlTagBuilder.EmptyTag("ph")
                .AddAttribute("id", standaloneCode.Id);
            
            AddAttribute("disp", standaloneCode.DisplayText);
            AddAttribute("dataRef", standaloneCode.DataReference);
            AddEquivalentTextAttribute(standaloneCode.EquivalentText);
            AddAttribute("subFlows", standaloneCode.SubFlows);
            AddCodeBaseAttributes(standaloneCode);
            AddFormatStyleAttributes(standaloneCode);
            AddAttribute("slr:equivStorage", standaloneCode.EquivalentStorage);
            AddSizeInfoAttributes(standaloneCode);

            return _xmlTagBuilder.Build();
        }

        /// <summary>
        /// Builds the pc start tag, which uses paired attributes (dataRefStart/End, dispStart/End,
        /// equivStart/End, subFlowsStart/End) where sc and ec each carry one.
        /// </summary>
        public string BuildSpanningCodeTagPairContent(SpanningCode spanningCode)
        {
            _xmlTagBuilder.StartTag("pc")
                .AddAttribute("id", spanningCode.Id);

            AddDataReference(spanningCode);
            AddDisplayText(spanningCode);
            AddEquivalentText(spanningCode);
            AddSubFlows(spanningCode);
            AddDirectionalityAttribute(spanningCode.Directionality);
            if (spanningCode.CanOverlap)
            {
                _xmlTagBuilder.AddAttribute("canOverlap",
                    AttributeMapping.BooleanAttributeMapping[spanningCode.CanOverlap]);
            }
            AddCodeBaseAttributes(spanningCode);
            AddFormatStyleAttributes(spanningCode);
            AddRestrictionsAttributes(spanningCode);
            AddAttribute("slr:equivStorage", spanningCode.EquivalentStorage);
            AddSizeInfoAttributes(spanningCode);

            return _xmlTagBuilder.Build();
        }

        /// <summary>
        /// Builds an empty sc tag; unlike ph, it can also carry isolated, dir, canOverlap and the
        /// storage and size restriction attributes.
        /// </summary>
        public string BuildSpanningCodeStartTagContent(SpanningCodeStart spanningCodeStart)
        {
            _xmlTagBuilder.EmptyTag("sc")
                .AddAttribute("id", spanningCodeStart.Id);

            AddAttribute("disp", spanningCodeStart.DisplayText);
            AddAttribute("dataRef", spanningCodeStart.DataReference);
            AddEquivalentTextAttribute(spanningCodeStart.EquivalentText);
            AddAttribute("subFlows", spanningCodeStart.SubFlows);
            AddIsolatedAttribute(spanningCodeStart.Isolated);
            AddDirectionalityAttribute(spanningCodeStart.Directionality);
            AddCanOverlapAttribute(spanningCodeStart.CanOverlap);
            AddCodeBaseAttributes(spanningCodeStart);
            AddFormatStyleAttributes(spanningCodeStart);
            AddRestrictionsAttributes(spanningCodeStart);
            AddAttribute("slr:equivStorage", spanningCodeStart.EquivalentStorage);
            AddSizeInfoAttributes(spanningCodeStart);

            return _xmlTagBuilder.Build();
        }

        public string BuildSpanningCodeEndTagContent(SpanningCodeEnd spanningCodeEnd)
        { 
            // Id is added through the null-skipping helper below rather than the builder, so an ec
            // without an Id can still be written and identified through startRef.
            _xmlTagBuilder.EmptyTag("ec");
            
            AddAttribute("id", spanningCodeEnd.Id);
            AddAttribute("disp", spanningCodeEnd.DisplayText);
            AddAttribute("dataRef", spanningCodeEnd.DataReference);
            AddAttribute("startRef", spanningCodeEnd.StartReference);
            AddEquivalentTextAttribute(spanningCodeEnd.EquivalentText);
            AddAttribute("subFlows", spanningCodeEnd.SubFlows);
            AddIsolatedAttribute(spanningCodeEnd.Isolated);
            AddDirectionalityAttribute(spanningCodeEnd.Directionality);
            AddCanOverlapAttribute(spanningCodeEnd.CanOverlap);
            AddCodeBaseAttributes(spanningCodeEnd);
            AddFormatStyleAttributes(spanningCodeEnd);
            AddAttribute("slr:equivStorage", spanningCodeEnd.EquivalentStorage);
            AddSizeInfoAttributes(spanningCodeEnd);

            return _xmlTagBuilder.Build();
        }

        /// <summary>
        /// A non-isolated end points back to its start, so the id goes into startRef; an isolated
        /// end writes it as id. For example, ("c1", false) gives an ec with startRef="c1", while
        /// ("c1", true) gives an ec with id="c1".
        /// </summary>
        public string BuildSimpleSpanningCodeEndTagContent(string id, bool isolated)
        {
            return !isolated ? BuildSimpleEmptyTagContent("ec", id, "startRef") :
                BuildSimpleEmptyTagContent("ec", id);
        }

        /// <summary>
        /// mrk and sm share the same attributes; they differ only in that mrk is opened as a start
        /// tag and sm as an empty tag.
        /// </summary>
        public string BuildMarkedSpanTagContent(MarkedSpan markedSpan)
        {
            _xmlTagBuilder.StartTag("mrk");
            AddAttributesForMarkedSpan(markedSpan);

            return _xmlTagBuilder.Build();
        }

        public string BuildMarkedSpanStartTagContent(MarkedSpanStart markedSpanStart)
        {
            _xmlTagBuilder.EmptyTag("sm");
            AddAttributesForMarkedSpan(markedSpanStart);

            return _xmlTagBuilder.Build();
        }

        /// <summary>
        /// Taking dynamic lets one helper serve both MarkedSpan and MarkedSpanStart; member lookups
        /// are resolved at run time, so a missing member fails when called rather than at compile
        /// time.
        /// </summary>
        private void AddAttributesForMarkedSpan(dynamic markedSpanElement)
        {
            // Id goes straight to the builder and is not checked for null.
            _xmlTagBuilder.AddAttribute("id", markedSpanElement.Id);

            AddTranslateAttribute(markedSpanElement);
            AddMarkedSpanTypeAttribute(markedSpanElement);
            AddAttribute("ref", markedSpanElement.Reference);
            AddAttribute("value", markedSpanElement.Value);
            AddFormatStyleAttributes(markedSpanElement);
            AddRestrictionsAttributes(markedSpanElement);
        }

        public string BuildSimpleStartTag(string tagName, string id)
        {
            return _xmlTagBuilder.StartTag(tagName)
                .AddAttribute("id", id)
                .Build();
        }

        /// <summary>
        /// attributeName defaults to id; BuildSimpleSpanningCodeEndTagContent passes startRef to
        /// reuse this for non-isolated ends.
        /// </summary>
        public string BuildSimpleEmptyTagContent(string tagName, string id, string attributeName = "id")
        {
            return _xmlTagBuilder.EmptyTag(tagName)
                .AddAttribute(attributeName, id)
                .Build();
        }

        /// <summary>
        /// Closing tags carry no attributes, so only the name is needed.
        /// </summary>
        public string BuildSimpleEndTag(string tagName)
        {
            return _xmlTagBuilder.EndTag(tagName).Build();
        }

        /// <summary>
        /// This and the next two helpers are used only by pc, writing each start/end pair
        /// independently so either half can appear alone.
        /// </summary>
        private void AddDataReference(SpanningCode spanningCode)
        {
            AddAttribute("dataRefStart", spanningCode.DataReferenceStart);
            AddAttribute("dataRefEnd", spanningCode.DataReferenceEnd);
        }

        private void AddDisplayText(SpanningCode spanningCode)
        {
            AddAttribute("dispStart", spanningCode.DisplayTextStart);
            AddAttribute("dispEnd", spanningCode.DisplayTextEnd);
        }

        /// <summary>
        /// Equivalent text is skipped on both null and empty, whereas AddAttribute skips only null,
        /// so an empty string would otherwise be written.
        /// </summary>
        private void AddEquivalentText(SpanningCode spanningCode)
        {
            if (!string.IsNullOrEmpty(spanningCode.EquivalentTextStart))
            {
                _xmlTagBuilder.AddAttribute("equivStart",
                    spanningCode.EquivalentTextStart);
            }

            if (!string.IsNullOrEmpty(spanningCode.EquivalentTextEnd))
            {
                _xmlTagBuilder.AddAttribute("equivEnd",
                    spanningCode.EquivalentTextEnd);
            }
        }

        private void AddSubFlows(SpanningCode spanningCode)
        {
            AddAttribute("subFlowsStart", spanningCode.SubFlowsStart);
            AddAttribute("subFlowsEnd", spanningCode.SubFlowsEnd);
        }

        /// <summary>
        /// Boolean and enum values go through the AttributeMapping tables to get their attribute
        /// text. canCopy and canDelete are written only when false, canReorder only when it is not
        /// Yes, and type only when it has a value.
        /// </summary>
        private void AddCodeBaseAttributes(CodeBase codeBase)
        {
            if (!codeBase.CanCopy)
            {
                _xmlTagBuilder.AddAttribute("canCopy",
                    AttributeMapping.BooleanAttributeMapping[codeBase.CanCopy]);
            }

            if (!codeBase.CanDelete)
            {
                _xmlTagBuilder.AddAttribute("canDelete",
                    AttributeMapping.BooleanAttributeMapping[codeBase.CanDelete]);
            }

            if (codeBase.CanReorder != CanReorderValue.Yes)
            {
                _xmlTagBuilder.AddAttribute("canReorder",
                    AttributeMapping.CanReorderAttributeMapping[codeBase.CanReorder]);
            }

            AddAttribute("copyOf", codeBase.CopyOf);
            if (codeBase.Type != null)
            {
                _xmlTagBuilder.AddAttribute("type",
                    AttributeMapping.TypeAttributeMapping[codeBase.Type.Value]);
            }

            AddAttribute("subType", codeBase.SubType);
        }

        private void AddFormatStyleAttributes(IFormatStyleAttributes formatStyleAttributes)
        {
            // fs is written only when set; subFs follows and is omitted when the builder below
            // returns null for an empty collection.
            if (formatStyleAttributes.FormatStyle != null)
            {
                _xmlTagBuilder.AddAttribute("fs:fs",
                    AttributeMapping.FormatStyleAttributeMapping[formatStyleAttributes.FormatStyle.Value]);
            }

            AddAttribute("fs:subFs",
                BuildSubFormatStyleAttribute(formatStyleAttributes));
        }

        /// <summary>
        /// Joins entries as key,value pairs separated by a backslash, in enumeration order. For
        /// example, entries (src, a.png) and (alt, x) give src,a.png\alt,x.
        /// </summary>
        private string BuildSubFormatStyleAttribute(IFormatStyleAttributes formatFormatStyleAttributes)
        {
            if (formatFormatStyleAttributes.SubFormatStyle.Count == 0)
            {
                return null;
            }

            var subFsBuilder = new StringBuilder();
            foreach (var subFormatStyle in formatFormatStyleAttributes.SubFormatStyle)
            {
                // A separator goes in front of every pair except the first, so the result never
                // starts or ends with a backslash.
                if (subFsBuilder.Length != 0)
                {
                    subFsBuilder.Append('\\');
                }

                subFsBuilder.Append(subFormatStyle.Key).Append(',').Append(subFormatStyle.Value);
            }

            return subFsBuilder.ToString();
        }

        /// <summary>
        /// Storage and size restrictions are added for pc, sc, mrk and sm but not for ph or ec.
        /// </summary>
        private void AddRestrictionsAttributes(ISizeRestrictionAttributes sizeRestrictionAttributes)
        {
            AddAttribute("slr:storageRestriction", 
                sizeRestrictionAttributes.StorageRestriction);
            AddAttribute("slr:sizeRestriction",
                sizeRestrictionAttributes.SizeRestriction);
        }

        /// <summary>
        /// Size info and its reference are added for every code element builder, with each skipped
        /// when null.
        /// </summary>
        private void AddSizeInfoAttributes(ISizeRestrictionAttributes sizeRestrictionAttributes)
        {
            AddAttribute("slr:sizeInfo",
                sizeRestrictionAttributes.SizeInfo);
            AddAttribute("slr:sizeInfoRef",
                sizeRestrictionAttributes.SizeInfoReference);
        }
        private void AddCanOverlapAttribute(bool canOverlap)
        {
            // canOverlap is true by default
            if (!canOverlap)
            {
                _xmlTagBuilder.AddAttribute("canOverlap",
                    AttributeMapping.BooleanAttributeMapping[canOverlap]);
            }
        }

        /// <summary>
        /// dir is written only when the value is not the enum's zero value; the member name is
        /// lowercased, so a member named Rtl would be written as rtl.
        /// </summary>
        private void AddDirectionalityAttribute(ContentDirectionality directionality)
        {
            if (directionality != default(ContentDirectionality))
            {
                AddAttribute("dir", 
                    directionality.ToString().ToLowerInvariant());
            }
        }
        private void AddIsolatedAttribute(bool isolated)
        {
            // isolated is false by default
            if (isolated)
            {
                _xmlTagBuilder.AddAttribute("isolated",
                    AttributeMapping.BooleanAttributeMapping[isolated]);
            }
        }

        private void AddEquivalentTextAttribute(string equivalentText)
        {
            if (!string.IsNullOrEmpty(equivalentText))
            {
                _xmlTagBuilder.AddAttribute("equiv",
                    equivalentText);
            }
        }

        /// <summary>
        /// translate is written when the span has no type, has the generic type, or is marked not
        /// to translate. For example, Type comment with Translate true writes nothing, while Type
        /// generic with Translate true writes translate with the mapped true text.
        /// </summary>
        private void AddTranslateAttribute(dynamic markedSpanElement)
        {
            if (markedSpanElement.Type == null || markedSpanElement.Type == "generic" ||
                !markedSpanElement.Translate)
            {
                AddAttribute("translate",
                    AttributeMapping.BooleanAttributeMapping[markedSpanElement.Translate]);
            }
        }

        private void AddMarkedSpanTypeAttribute(dynamic markedSpanElement)
        {
            // A null Type passes this check, but AddAttribute then drops it, so type appears only
            // for non-null types other than generic.
            if (markedSpanElement.Type != "generic")
            {
                AddAttribute("type",
                    markedSpanElement.Type);
            }
        }

        /// <summary>
        /// Central null filter used by most helpers; an empty string is still written as an empty
        /// attribute.
        /// </summary>
        private void AddAttribute(string attributeName, string attributeValue)
        {
            if (attributeValue != null)
            {
                _xmlTagBuilder.AddAttribute(attributeName, attributeValue);
            }
        }
    }
}
