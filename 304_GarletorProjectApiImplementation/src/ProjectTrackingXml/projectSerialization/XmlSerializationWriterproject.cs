using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization {
    public class XmlSerializationWriterproject : System.Xml.Serialization.XmlSerializationWriter {

        public  void Write11_project(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteEmptyTag("project", "");
                return;
            }
            TopLevelElement();
            Write10_project("project", "", ((project)o), false, false);
        }

        private void Write10_project(string n, string ns, project o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(project)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("createdby", "", ((string)o.createdby));
            WriteAttribute("duedate", "", ((string)o.duedate));
            WriteAttribute("id", "", ((string)o.id));
            WriteAttribute("version", "", ((string)o.version));
            WriteAttribute("name", "", ((string)o.name));
            System.Collections.Generic.List<status> a3 = ((System.Collections.Generic.List<status>)o.statuses);
            if (a3 != null) {
                WriteStartElement("statuses", "", null, false);
                for (int ia3 = 0;ia3 < ((System.Collections.ICollection)a3).Count; ia3++) {
                    Write2_status("status", "", ((status)a3[ia3]), false, false);
                }
                WriteEndElement();
            }
            Write3_sourcelanguage("source-language", "", ((sourcelanguage)o.sourcelanguage), false, false);
            System.Collections.Generic.List<language> a5 = ((System.Collections.Generic.List<language>)o.targetlanguages);
            if (a5 != null) {
                WriteStartElement("target-languages", "", null, false);
                for (int ia5 = 0;ia5 < ((System.Collections.ICollection)a5).Count; ia5++) {
                    Write9_language("language", "", ((language)a5[ia5]), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }

        private void Write9_language(string n, string ns, language o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(language)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("language", "");
            WriteAttribute("description", "", ((string)o.description));
            WriteAttribute("lc", "", ((string)o.lc));
            System.Collections.Generic.List<document> a3 = ((System.Collections.Generic.List<document>)o.documents);
            if (a3 != null) {
                WriteStartElement("documents", "", null, false);
                for (int ia3 = 0;ia3 < ((System.Collections.ICollection)a3).Count; ia3++) {
                    Write8_document("document", "", ((document)a3[ia3]), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }

        private void Write8_document(string n, string ns, document o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(document)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("document", "");
            WriteAttribute("path", "", ((string)o.path));
            WriteAttribute("name", "", ((string)o.name));
            WriteAttribute("id", "", ((string)o.id));
            Write4_documentStatus("status", "", ((documentStatus)o.status), false, false);
            Write5_documentLastModified("lastmodified", "", ((documentLastModified)o.lastmodified), false, false);
            Write6_owner("owner", "", ((owner)o.owner), false, false);
            Write7_words("words", "", ((words)o.words), false, false);
            WriteEndElement(o);
        }

        private void Write7_words(string n, string ns, words o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(words)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("words", "");
            WriteAttribute("untranslated", "", System.Xml.XmlConvert.ToString((int)((int)o.untranslated)));
            WriteAttribute("fuzzy", "", System.Xml.XmlConvert.ToString((int)((int)o.fuzzy)));
            WriteAttribute("hundred", "", System.Xml.XmlConvert.ToString((int)((int)o.hundred)));
            WriteAttribute("translated", "", System.Xml.XmlConvert.ToString((int)((int)o.translated)));
            WriteAttribute("repetitions", "", System.Xml.XmlConvert.ToString((int)((int)o.repetitions)));
            WriteAttribute("contexttm", "", System.Xml.XmlConvert.ToString((int)((int)o.contexttm)));
            WriteAttribute("fuzzy1", "", System.Xml.XmlConvert.ToString((int)((int)o.fuzzy1)));
            WriteAttribute("fuzzy2", "", System.Xml.XmlConvert.ToString((int)((int)o.fuzzy2)));
            WriteAttribute("fuzzy3", "", System.Xml.XmlConvert.ToString((int)((int)o.fuzzy3)));
            WriteAttribute("fuzzy4", "", System.Xml.XmlConvert.ToString((int)((int)o.fuzzy4)));
            WriteAttribute("nomatch", "", System.Xml.XmlConvert.ToString((int)((int)o.nomatch)));
            WriteAttribute("total", "", System.Xml.XmlConvert.ToString((int)((int)o.total)));
            WriteEndElement(o);
        }

        private void Write6_owner(string n, string ns, owner o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(owner)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("owner", "");
            WriteAttribute("user", "", ((string)o.user));
            WriteAttribute("firstname", "", ((string)o.firstname));
            WriteAttribute("lastname", "", ((string)o.lastname));
            WriteAttribute("email", "", ((string)o.email));
            WriteAttribute("phone", "", ((string)o.phone));
            WriteAttribute("datetime", "", ((string)o.datetime));
            WriteAttribute("dispatched", "", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.dispatched)));
            WriteEndElement(o);
        }

        private void Write5_documentLastModified(string n, string ns, documentLastModified o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(documentLastModified)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("documentLastModified", "");
            WriteAttribute("user", "", ((string)o.user));
            WriteAttribute("firstname", "", ((string)o.firstname));
            WriteAttribute("lastname", "", ((string)o.lastname));
            WriteAttribute("email", "", ((string)o.email));
            WriteAttribute("phone", "", ((string)o.phone));
            WriteAttribute("datetime", "", ((string)o.datetime));
            WriteEndElement(o);
        }

        private void Write4_documentStatus(string n, string ns, documentStatus o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(documentStatus)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("documentStatus", "");
            WriteAttribute("name", "", ((string)o.name));
            WriteEndElement(o);
        }

        private void Write3_sourcelanguage(string n, string ns, sourcelanguage o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(sourcelanguage)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("source-language", "");
            WriteAttribute("lc", "", ((string)o.lc));
            WriteAttribute("description", "", ((string)o.description));
            WriteEndElement(o);
        }

        private void Write2_status(string n, string ns, status o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(status)) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("status", "");
            WriteAttribute("name", "", ((string)o.name));
            WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
    }
}
