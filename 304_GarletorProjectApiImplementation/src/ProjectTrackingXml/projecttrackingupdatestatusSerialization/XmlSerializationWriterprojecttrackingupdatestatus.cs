/*
 * Turns a projecttrackingupdatestatus object into XML: a project-tracking-updatestatus root with a
 * projectid attribute and one document child per list entry, each holding status, lastmodified and
 * words children that carry only attributes. Write7 is the public entry point. It starts the
 * document, writes an empty root for null, and otherwise hands off to Write6, which walks the list
 * and calls Write5 for each entry; Write5 then calls Write2, Write3 and Write4 in that order.
 * Every private writer follows one pattern: a null object is skipped unless isNullable, and an
 * exact-type check runs when needType is false. All names sit in the empty namespace.
 */
using System.Xml.Serialization;

namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization {
    /// <remarks/>
    public class XmlSerializationWriterprojecttrackingupdatestatus : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// o must be null or a projecttrackingupdatestatus; any other type fails at the cast below.
        /// </summary>
        public void Write7_projecttrackingupdatestatus(object o) {
            WriteStartDocument();
            // A null input still yields a root element, with no attributes or children, so the
            // output is a complete document.
            if ((o == null)) {
                WriteEmptyTag(@"project-tracking-updatestatus", @"");
                return;
            }
            TopLevelElement();
            Write6_projecttrackingupdatestatus(@"project-tracking-updatestatus", @"", ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus)(o)), false, false);
        }

        #pragma warning disable 1591

        private void Write6_projecttrackingupdatestatus(string n, string ns, Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus o, bool isNullable, bool needType) {
            // Every call in this class passes isNullable as false, so a null object writes
            // nothing, not even a nil element.
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
#pragma warning disable 1718
                System.Type t = o.GetType();
                // The comparison is on the exact runtime type, so a derived class throws instead
                // of being written as its base.
                if (!((object)t == typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus)))
                {
                    throw CreateUnknownTypeException(o);
                }
#pragma warning restore 1718
}
            WriteStartElement(n, ns, o, false, null);
            // needType is false on every call here, so no xsi:type attribute is emitted.
            if (needType) WriteXsiType(null, @"");
            WriteAttribute(@"projectid", @"", ((string)o.projectid));
            {
                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.ProjectTrackingXml.updatestatusDocument> a = o.document;
                // A null list writes no document children. A null entry inside the list is skipped
                // by Write5, because isNullable is false there.
                if (a != null)
                {
                    for (int ia = 0; ia < a.Count; ia++)
                    {
                        Write5_updatestatusDocument(@"document", @"", ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.updatestatusDocument)a[ia]), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write5_updatestatusDocument(string n, string ns, Garletor.ProjectApi.Implementation.ProjectTrackingXml.updatestatusDocument o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.updatestatusDocument))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"updatestatusDocument", @"");
            WriteAttribute(@"id", @"", ((string)o.id));
            // Children are written in the order of these calls: status, then lastmodified, then
            // words. A null child is left out and the rest are still written.
            Write2_documentStatus(@"status", @"", ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentStatus)(o.status)), false, false);
            Write3_documentLastModified(@"lastmodified", @"", ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentLastModified)(o.lastmodified)), false, false);
            Write4_wordsUpdate(@"words", @"", ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.wordsUpdate)(o.words)), false, false);
            WriteEndElement(o);
        }
        
        private void Write4_wordsUpdate(string n, string ns, Garletor.ProjectApi.Implementation.ProjectTrackingXml.wordsUpdate o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.wordsUpdate))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"wordsUpdate", @"");
            // XmlConvert gives a culture-independent integer string, so 1234 becomes "1234" with
            // no group separator.
            WriteAttribute(@"untranslated", @"", System.Xml.XmlConvert.ToString((int)((int)o.untranslated)));
            WriteEndElement(o);
        }
        
        private void Write3_documentLastModified(string n, string ns, Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentLastModified o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentLastModified))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"documentLastModified", @"");
            WriteAttribute(@"user", @"", ((string)o.user));
            WriteAttribute(@"firstname", @"", ((string)o.firstname));
            WriteAttribute(@"lastname", @"", ((string)o.lastname));
            WriteAttribute(@"email", @"", ((string)o.email));
            WriteAttribute(@"phone", @"", ((string)o.phone));
            // datetime is already a string on the object and is copied as-is; no date formatting
            // is applied here.
            WriteAttribute(@"datetime", @"", ((string)o.datetime));
            WriteEndElement(o);
        }
        
        private void Write2_documentStatus(string n, string ns, Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentStatus o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Garletor.ProjectApi.Implementation.ProjectTrackingXml.documentStatus))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"documentStatus", @"");
            WriteAttribute(@"name", @"", ((string)o.name));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Left empty: this writer registers no extra type callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }

        #pragma warning restore 1591
    }
}
