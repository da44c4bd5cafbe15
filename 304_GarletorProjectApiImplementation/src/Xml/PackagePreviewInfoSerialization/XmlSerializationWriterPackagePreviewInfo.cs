/*
 * Writes a PackagePreviewInfo object graph as XML through the XmlSerializationWriter base class.
 * Write8_PackagePreviewInfo is the public entry point. It starts the document and passes a
 * non-null root to Write7_PackagePreviewInfo, which writes the scalar properties as attributes of
 * one element. It then writes TargetLanguages and Files wrapper elements, whose items go through
 * Write2_PackageTargetLanguage and Write5_PackageFile, and each file adds a WordCountInformation
 * child through Write3_WordCountInformation. Enum properties are turned into member-name strings
 * by Write4_FileRole and Write6_PackageType. Every object writer checks the exact runtime type
 * before writing, so a subclass instance throws instead of being written.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfoSerialization {

    public class XmlSerializationWriterPackagePreviewInfo : global::System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// Root entry point. A null root still produces an empty PackagePreviewInfo element with no
        /// attributes, so the output always has a root element; a non-null root is cast, so any
        /// other type throws InvalidCastException before anything further is written.
        /// </summary>
        public void Write8_PackagePreviewInfo(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteEmptyTag(@"PackagePreviewInfo", @"");
                return;
            }
            TopLevelElement();
            // Passing isNullable false and needType false means the root is written without
            // xsi:nil or xsi:type and must be exactly PackagePreviewInfo.
            Write7_PackagePreviewInfo(@"PackagePreviewInfo", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo)o), false, false);
        }

        private void Write7_PackagePreviewInfo(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo o, bool isNullable, bool needType) {
            // With isNullable false, as every caller in this class passes, a null object writes
            // nothing at all, so a null nested value simply leaves its element out.
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // When no type marker is requested, the runtime type must match exactly; a derived
            // instance throws from CreateUnknownTypeException before its element is started.
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackagePreviewInfo)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(null, @"");
            // All of these values are written as attributes, which XML requires before any child
            // element, so the list children further down must stay after this block.
            WriteAttribute(@"Comment", @"", ((global::System.String)o.@Comment));
            WriteAttribute(@"SourceLanguageName", @"", ((global::System.String)o.@SourceLanguageName));
            // Guid, Boolean and Int32 values go through XmlConvert, so they are culture-invariant:
            // for example, false becomes "false" and an int of 42 becomes "42", whatever the
            // thread culture.
            WriteAttribute(@"PackageGuid", @"", System.Xml.XmlConvert.ToString((global::System.Guid)((global::System.Guid)o.@PackageGuid)));
            WriteAttribute(@"AlreadyImported", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.@AlreadyImported)));
            // The enum is mapped by Write6_PackageType, which throws for a value that is not a
            // listed member, leaving the element only partly written.
            WriteAttribute(@"Type", @"", Write6_PackageType(((global::Garletor.ProjectApi.Implementation.Xml.PackageType)o.@Type)));
            WriteAttribute(@"PackageFileName", @"", ((global::System.String)o.@PackageFileName));
            WriteAttribute(@"SourceLanguageLcid", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@SourceLanguageLcid)));
            WriteAttribute(@"ProjectName", @"", ((global::System.String)o.@ProjectName));
            // A null list writes no TargetLanguages element, while an empty list still writes an
            // empty TargetLanguages wrapper; readers can therefore tell the two cases apart.
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage> a_15 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage>)o.@TargetLanguages);
            if ((a_15 != null)) {
                            WriteStartElement(@"TargetLanguages", @"", null, false);
                            for (int i = 0; i < ((global::System.Collections.ICollection)a_15).Count; i++) {
                                // Items are written with isNullable false, so a null entry in the
                                // list is skipped silently and produces no PackageTargetLanguage
                                // element.
                                Write2_PackageTargetLanguage(@"PackageTargetLanguage", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage)a_15[i]), false, false);
                            }
                            WriteEndElement();
                        }
            // Files follows the same rules as TargetLanguages: null means no wrapper, empty means
            // an empty wrapper, and null entries are dropped.
            System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PackageFile> a_17 = ((global::System.Collections.Generic.List<global::Garletor.ProjectApi.Implementation.Xml.PackageFile>)o.@Files);
            if ((a_17 != null)) {
                                WriteStartElement(@"Files", @"", null, false);
                                for (int i = 0; i < ((global::System.Collections.ICollection)a_17).Count; i++) {
                                    Write5_PackageFile(@"PackageFile", @"", ((global::Garletor.ProjectApi.Implementation.Xml.PackageFile)a_17[i]), false, false);
                                }
                                WriteEndElement();
                            }
            WriteEndElement(o);
        }

        /// <summary>
        /// DueDate is a string property here, so it is written exactly as stored, with no date
        /// formatting or validation.
        /// </summary>
        private void Write5_PackageFile(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageFile o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageFile)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PackageFile", @"");
            WriteAttribute(@"FileStatusName", @"", ((global::System.String)o.@FileStatusName));
            // Role is converted by Write4_FileRole; an undefined FileRole value throws here, after
            // the earlier attributes of this PackageFile have already been written.
            WriteAttribute(@"Role", @"", Write4_FileRole(((global::Garletor.ProjectApi.Implementation.Xml.FileRole)o.@Role)));
            WriteAttribute(@"DueDate", @"", ((global::System.String)o.@DueDate));
            WriteAttribute(@"ExpectedFileStatusName", @"", ((global::System.String)o.@ExpectedFileStatusName));
            WriteAttribute(@"FileTypeName", @"", ((global::System.String)o.@FileTypeName));
            WriteAttribute(@"Name", @"", ((global::System.String)o.@Name));
            WriteAttribute(@"Guid", @"", System.Xml.XmlConvert.ToString((global::System.Guid)((global::System.Guid)o.@Guid)));
            WriteAttribute(@"LanguageName", @"", ((global::System.String)o.@LanguageName));
            WriteAttribute(@"LanguageLcid", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@LanguageLcid)));
            // The word counts become a nested child element rather than attributes; a null
            // WordCountInformation leaves the child out, because isNullable is false.
            Write3_WordCountInformation(@"WordCountInformation", @"", ((global::Garletor.ProjectApi.Implementation.Xml.WordCountInformation)o.@WordCountInformation), false, false);
            WriteEndElement(o);
        }

        /// <summary>
        /// Writes ten Int32 counters as attributes. Each one is always present, even when it is
        /// zero, so Untranslated 0 is written as Untranslated="0".
        /// </summary>
        private void Write3_WordCountInformation(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.WordCountInformation o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::Garletor.ProjectApi.Implementation.Xml.WordCountInformation)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"WordCountInformation", @"");
            WriteAttribute(@"MatchesContextTm", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@MatchesContextTm)));
            WriteAttribute(@"Matches100", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@Matches100)));
            WriteAttribute(@"MatchesFuzzy1", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@MatchesFuzzy1)));
            WriteAttribute(@"MatchesFuzzy2", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@MatchesFuzzy2)));
            WriteAttribute(@"MatchesFuzzy3", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@MatchesFuzzy3)));
            WriteAttribute(@"MatchesFuzzy4", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@MatchesFuzzy4)));
            WriteAttribute(@"NoMatches", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@NoMatches)));
            WriteAttribute(@"Repetitions", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@Repetitions)));
            WriteAttribute(@"Total", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@Total)));
            WriteAttribute(@"Untranslated", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@Untranslated)));
            WriteEndElement(o);
        }

        /// <summary>
        /// Maps each listed FileRole member to its own name, so FileRole.Reference becomes
        /// "Reference". Any other numeric value, such as a combination of members, throws with the
        /// number formatted as an invariant Int64.
        /// </summary>
        private string Write4_FileRole(global::Garletor.ProjectApi.Implementation.Xml.FileRole v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.@Unknown: s = @"Unknown"; break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.@Translatable: s = @"Translatable"; break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.@Localizable: s = @"Localizable"; break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.@Reference: s = @"Reference"; break;
                case global::Garletor.ProjectApi.Implementation.Xml.FileRole.@Auxiliary: s = @"Auxiliary"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Garletor.ProjectApi.Implementation.Xml.FileRole");
            }
            return s;
        }

        /// <summary>
        /// LanguageLcid is a value type and is always written, while LanguageName is a string
        /// attribute written through the same WriteAttribute call as the other string values.
        /// </summary>
        private void Write2_PackageTargetLanguage(string n, string ns, global::Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::Garletor.ProjectApi.Implementation.Xml.PackageTargetLanguage)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PackageTargetLanguage", @"");
            WriteAttribute(@"LanguageLcid", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.@LanguageLcid)));
            WriteAttribute(@"LanguageName", @"", ((global::System.String)o.@LanguageName));
            WriteEndElement(o);
        }

        /// <summary>
        /// Only ProjectPackage and ReturnPackage are accepted; any other value cast to PackageType
        /// throws CreateInvalidEnumValueException naming the enum type.
        /// </summary>
        private string Write6_PackageType(global::Garletor.ProjectApi.Implementation.Xml.PackageType v) {
            string s = null;
            switch (v) {
                case global::Garletor.ProjectApi.Implementation.Xml.PackageType.@ProjectPackage: s = @"ProjectPackage"; break;
                case global::Garletor.ProjectApi.Implementation.Xml.PackageType.@ReturnPackage: s = @"ReturnPackage"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Garletor.ProjectApi.Implementation.Xml.PackageType");
            }
            return s;
        }

        /// <summary>
        /// No callbacks are registered; all writing is done directly by the Write methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
#pragma warning restore 1591
