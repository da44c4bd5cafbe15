using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.MultiTerm.Client.Api.Exceptions;
using Garletor.MultiTerm.Core.Contracts;
using Garletor.MultiTerm.Core.Entities;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Kernel.Core;

namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// A termbase read through the terminology connector it was opened with. Subclasses open it
    /// (local file or server) and set the connector, the sign-in's cookie and the termbase's cookie;
    /// everything else is read from the connector with that cookie, and only while connected.
    /// </summary>
    public abstract class Termbase : ITermbase
    {
        protected Termbase(string physicalName, string location)
        {
            PhysicalName = physicalName;
            Location = location;
            Privilege = RepositoryPrivilege.LoggedOut;
        }

        /// <summary>
        /// Signs in at the connector and connects the termbase: sets Connector, UserCookie, UserId,
        /// Privilege and, last, Cookie.
        /// </summary>
        protected abstract void Open();

        protected ITerminologyConnectionProvider Connector { get; set; }

        protected string UserCookie { get; set; }

        protected int UserId { get; set; }

        /// <summary>
        /// The termbase's cookie at its connector; null while not connected.
        /// </summary>
        protected string Cookie { get; set; }

        public bool IsConnected
        {
            get { return Cookie != null; }
        }

        public string PhysicalName { get; private set; }

        public string Location { get; private set; }

        public RepositoryPrivilege Privilege { get; protected set; }

        /// <summary>
        /// Only a termbase on a database server can be stopped.
        /// </summary>
        public virtual bool Started
        {
            get { return true; }
        }

        /// <summary>
        /// The termbase's name at its connector, which no other termbase there has.
        /// </summary>
        public virtual string UniqueId
        {
            get { return PhysicalName; }
        }

        /// <summary>
        /// Throws ConnectionException when already connected, and with the connector's error inside
        /// when the termbase can't be opened.
        /// </summary>
        public bool Connect()
        {
            if (IsConnected)
            {
                throw new ConnectionException(Resources.Resources.Error_AlreadyConnected);
            }
            try
            {
                Open();
            }
            catch (Exception e)
            {
                Cookie = null;
                throw new ConnectionException(Resources.Resources.Error_ServerConnectionError, e);
            }
            return IsConnected;
        }

        public void Disconnect()
        {
            if (!IsConnected)
            {
                throw new ConnectionException(Resources.Resources.Error_NotConnectedToTermbase);
            }
            try
            {
                Connector.ServerLogOut(UserCookie);
            }
            catch (Exception e)
            {
                throw new ConnectionException(Resources.Resources.Error_TermbaseDisconnect, e);
            }
            finally
            {
                Cookie = null;
                Privilege = RepositoryPrivilege.LoggedOut;
            }
        }

        public string Name
        {
            get { return Connector.TermbaseName(ConnectedCookie); }
        }

        public string Description
        {
            get
            {
                XmlDocument definition = new XmlDocument();
                definition.LoadXml(Connector.TermbaseDefinition(ConnectedCookie));
                XmlNode description = definition.SelectSingleNode("//TermbaseDescription");
                return description == null ? string.Empty : description.InnerText;
            }
        }

        public string Copyright
        {
            get { return GetBlob(TermbaseBlobIds.CopyrightText); }
        }

        /// <summary>
        /// Null when the termbase has no icon.
        /// </summary>
        public Bitmap Icon
        {
            get { return GetPicture(TermbaseBlobIds.CopyrightIco); }
        }

        /// <summary>
        /// Null when the termbase has no splash screen.
        /// </summary>
        public Bitmap Splash
        {
            get { return GetPicture(TermbaseBlobIds.CopyrightSplash); }
        }

        /// <summary>
        /// The termbase's PDF document written to a file in the temporary folder, named after the
        /// termbase; null when it has none.
        /// </summary>
        public string PdfFile
        {
            get
            {
                string blob = GetBlob(TermbaseBlobIds.CopyrightPdf);
                if (string.IsNullOrEmpty(blob))
                {
                    return null;
                }
                string pdfFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(PhysicalName) + ".pdf");
                File.WriteAllBytes(pdfFile, Convert.FromBase64String(blob));
                return pdfFile;
            }
        }

        public ReadOnlyCollection<DefinitionIndex> Indices
        {
            get
            {
                return TermbaseDefinitionXmlProcessor.GetTermbaseDefinitionEntity(Connector.TermbaseDefinition(ConnectedCookie)).Indices
                    .Select(index => new DefinitionIndex(index.Label, index.Locale))
                    .ToList()
                    .AsReadOnly();
            }
        }

        public ReadOnlyCollection<DefinitionIndex> IndicesReadable
        {
            get
            {
                string languages;
                Connector.TermbaseLanguagesRead(ConnectedCookie, out languages);
                return ReadIndexes(languages);
            }
        }

        public ReadOnlyCollection<DefinitionIndex> IndicesWriteable
        {
            get
            {
                string languages;
                Connector.TermbaseLanguagesWrite(ConnectedCookie, out languages);
                return ReadIndexes(languages);
            }
        }

        /// <summary>
        /// One lock a child element of the connector's locks document, as its XML.
        /// </summary>
        public ReadOnlyCollection<string> LockedEntries
        {
            get
            {
                XmlDocument locks = new XmlDocument();
                locks.LoadXml(Connector.TermbaseGetConceptLocks(ConnectedCookie));
                return locks.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .Select(element => element.OuterXml)
                    .ToList()
                    .AsReadOnly();
            }
        }

        public int EntryCount
        {
            get { return Connector.TermbaseGetEntryCount(ConnectedCookie); }
        }

        public Entry GetEntry(int entryId)
        {
            return new Entry(entryId, Connector.TermbaseGetConcept(ConnectedCookie, entryId, UserId, false, false), this);
        }

        /// <summary>
        /// The entry with only the language groups of the given indexes.
        /// </summary>
        public Entry GetEntry(int entryId, List<DefinitionIndex> indexes)
        {
            XmlDocument content = new XmlDocument();
            content.LoadXml(GetEntry(entryId).Content);
            foreach (XmlElement languageGroup in content.SelectNodes("//languageGrp").OfType<XmlElement>().ToList())
            {
                XmlElement language = languageGroup["language"];
                string label = language == null ? null : language.GetAttribute("type");
                if (!indexes.Any(index => index.Label == label))
                {
                    languageGroup.ParentNode.RemoveChild(languageGroup);
                }
            }
            return new Entry(entryId, content.OuterXml, this);
        }

        public bool IsIndexSupported(DefinitionIndex index)
        {
            return IsIndexSupported(index, false);
        }

        public bool IsIndexSupported(DefinitionIndex index, bool mustMatchSublanguage)
        {
            return Indices.Any(termbaseIndex => termbaseIndex.IsSameLanguage(index, mustMatchSublanguage));
        }

        /// <summary>
        /// Throws ConnectionException when the termbase is not connected.
        /// </summary>
        private string ConnectedCookie
        {
            get
            {
                if (!IsConnected)
                {
                    throw new ConnectionException(Resources.Resources.Error_NotConnectedToTermbase);
                }
                return Cookie;
            }
        }

        private string GetBlob(TermbaseBlobIds blobId)
        {
            string tag;
            string blob;
            Connector.TermbaseGetBLOB(ConnectedCookie, (int)blobId, out tag, out blob);
            return blob;
        }

        /// <summary>
        /// Pictures come as base64 text.
        /// </summary>
        private Bitmap GetPicture(TermbaseBlobIds blobId)
        {
            string blob = GetBlob(blobId);
            if (string.IsNullOrEmpty(blob))
            {
                return null;
            }
            using (MemoryStream picture = new MemoryStream(Convert.FromBase64String(blob)))
            {
                return new Bitmap(picture);
            }
        }

        /// <summary>
        /// Reads an indexes document: index elements whose name element holds the label and the
        /// locale.
        /// </summary>
        private static ReadOnlyCollection<DefinitionIndex> ReadIndexes(string indexesXml)
        {
            XmlDocument indexes = new XmlDocument();
            indexes.LoadXml(indexesXml);
            return indexes.SelectNodes("//index/name").OfType<XmlElement>()
                .Select(name => new DefinitionIndex(name.InnerText, name.GetAttribute("locale")))
                .ToList()
                .AsReadOnly();
        }
    }
}
