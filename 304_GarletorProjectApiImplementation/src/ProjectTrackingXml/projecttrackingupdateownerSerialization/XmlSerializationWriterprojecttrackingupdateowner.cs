/*
 * Serializes a projecttrackingupdateowner object to XML on top of XmlSerializationWriter. The root
 * is a project-tracking-updateowner element with a projectid attribute. Inside it sit an owner
 * element with contact attributes and a dispatched flag, and a documents element with one document
 * element, carrying an id attribute, for each list entry. The public Write5 method starts the
 * document and writes an empty root tag for null input. Write4, Write2 and Write3 each write one
 * element type and nest in that order.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;
using Garletor.ProjectApi.Implementation.Xml;

namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization
{
    public class XmlSerializationWriterprojecttrackingupdateowner : System.Xml.Serialization.XmlSerializationWriter
    {

        public void Write5_projecttrackingupdateowner(object o)
        {
            WriteStartDocument();
            if (o == null)
            {
                WriteEmptyTag("project-tracking-updateowner", "");
                return;
            }
            TopLevelElement();
            Write4_projecttrackingupdateowner("project-tracking-updateowner", "", ((projecttrackingupdateowner)o), false, false);
        }

        private void Write4_projecttrackingupdateowner(string n, string ns, projecttrackingupdateowner o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                // Every caller in this class passes isNullable false, so null objects are left out
                // rather than written as nil elements.
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = null;
            // Every caller passes needType false, so the exact type check always runs and a
            // subclass instance throws.
            if (!needType)
            {
                t = o.GetType();
                if ((t != typeof(projecttrackingupdateowner)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(null, "");
            WriteAttribute("projectid", "", ((string)o.projectid));
            // The owner element comes before documents; a null owner produces no owner element.
            Write2_owner("owner", "", ((owner)o.owner), false, false);
            System.Collections.Generic.List<updateOwnerDocument> a3 = ((System.Collections.Generic.List<updateOwnerDocument>)o.documents);
            // A null list writes no documents element, while an empty list writes an empty one.
            if (a3 != null)
            {
                WriteStartElement("documents", "", null, false);
                for (int i3 = 0; i3 < ((System.Collections.ICollection)a3).Count; i3++)
                {
                    // Null entries in the list are skipped, since isNullable is false.
                    Write3_updateOwnerDocument("document", "", ((updateOwnerDocument)a3[i3]), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }

        private void Write3_updateOwnerDocument(string n, string ns, updateOwnerDocument o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if ((t != typeof(updateOwnerDocument)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType("updateOwnerDocument", "");
            WriteAttribute("id", "", ((string)o.id));
            WriteEndElement(o);
        }

        private void Write2_owner(string n, string ns, owner o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if ((t != typeof(owner)))
                {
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
            // XmlConvert writes the flag as true or false.
            WriteAttribute("dispatched", "", System.Xml.XmlConvert.ToString((bool)((bool)o.dispatched)));
            WriteEndElement(o);
        }

        /// <summary>
        /// No callbacks are registered.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
}
