/*
 * Keeps a most-recent-first list of document descriptors, loaded lazily from an XML string in a
 * settings group and written back by Save. The private RecentDocumentList property parses the
 * stored XML on first access and recreates each descriptor from its stored assembly-qualified type
 * name; every public member then works on that one list. AddRecentDocument moves a document to the
 * front and trims the tail to MaxRecentDocuments, while EliminateDuplicates drops invalid entries
 * and later copies of a document. Save writes only after the Documents property has been read at
 * least once, because it checks that wrapper field rather than the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Editor
{
    /// <summary>
    /// Implementation of the <see cref="IRecentDocumentsManager"/> interface that stores the
    /// list of recently opened documents in user's settings.
    /// </summary>
    internal class RecentDocumentsManager : IRecentDocumentsManager
    {
        private const string DOCUMENTSLIST_PREFERENCE = "RecentDocumentsManager.RecentDocumentsList";
        private const string MAXRECENTDOCUMENTS_PREFERENCE = "RecentDocumentsManager.MaxRecentDocuments";

        private readonly ISettingsGroup _settings;

        private List<IDocumentDescriptor> _lazyRecentDocumentList;
        private DocumentDescriptorCollection _lazyRecentDocuments;
        private readonly ILogger _log;

        public RecentDocumentsManager(ISettingsGroup settings, ILogger<RecentDocumentsManager> logger)
        {
            _settings = settings;
            _log = logger;
        }

        #region IRecentDocumentsManager Members

        public int MaxRecentDocuments
        {
            // Passes 10 as the default to use when the setting has not been stored yet.
            get { return _settings.GetSetting<int>(MAXRECENTDOCUMENTS_PREFERENCE, 10); }
            set
            {
                // Checks the value against the range 1 to 100 before it is written to the
                // settings.
                Validation.WithinRange(value, 1, 100, MAXRECENTDOCUMENTS_PREFERENCE);
                // Lowering the limit does not shorten the current list; the excess is trimmed on
                // the next AddRecentDocument.
                _settings.GetSetting<int>(MAXRECENTDOCUMENTS_PREFERENCE).Value = value;
            }
        }

        public DocumentDescriptorCollection Documents
        {
            get
            {
                if (_lazyRecentDocuments == null)
                {
                    // Built once around the shared list; creating it is also what allows Save to
                    // write anything.
                    _lazyRecentDocuments =
                        new DocumentDescriptorCollection(RecentDocumentList);
                }

                return _lazyRecentDocuments;
            }
        }

        public void AddRecentDocument(IDocument document)
        {
            // The search may remove inaccessible entries as it goes, so the returned index refers
            // to the list after those removals.
            int documentIndex = IndexOfDocument(document);

            if (documentIndex != -1)
            {
                RecentDocumentList.RemoveAt(documentIndex);
            }

            // Inserting at 0 keeps the newest first, and because any earlier entry was removed,
            // re-adding a document moves it instead of duplicating it.
            RecentDocumentList.Insert(0, document.Descriptor);

            // Ensure that recent documents list does not grow beyond maximum allowable length.
            while (RecentDocumentList.Count > MaxRecentDocuments)
            {
                // Drops the oldest entries from the end; with a limit of 10 and 10 entries, adding
                // a new document gives 11 and removes the last one.
                RecentDocumentList.RemoveAt(RecentDocumentList.Count - 1);
            }
        }

        public void RemoveRecentDocument(IDocumentDescriptor document)
        {
            // Contains and Remove match by Equals, not by IsSameDocument.
            if (RecentDocumentList.Contains(document))
            {
                RecentDocumentList.Remove(document);
            }
        }

        public void EliminateDuplicates()
        {
            var newList = new List<IDocumentDescriptor>();
            foreach (IDocumentDescriptor documentDescriptor in RecentDocumentList)
            {
                // Invalid descriptors are dropped from the list entirely.
                if (!documentDescriptor.IsValid)
                {
                    continue;
                }

                // The first occurrence wins, keeping the most recent position: [A, B, A'] with A'
                // the same document as A becomes [A, B].
                if (newList.Find(d => documentDescriptor.IsSameDocument(d)) == null)
                {
                    newList.Add(documentDescriptor);
                }
            }

            // Refills the existing list instance instead of replacing the field, so the list given
            // to the Documents collection is the one edited.
            RecentDocumentList.Clear();
            RecentDocumentList.AddRange(newList);
        }

        #endregion

        private int IndexOfDocument(IDocument document)
        {
            // Look for a descriptor in the recent document list representing the document.
            for (int i = 0; i < RecentDocumentList.Count; i++)
            {
                try
                {
                    // Comparing can throw FileNotFoundException when the file behind a descriptor
                    // cannot be reached.
                    if (RecentDocumentList[i].IsSameDocument(document.Descriptor))
                    {
                        return i;
                    }
                }
                catch (FileNotFoundException fnfe)
                {
                    _log.LogError(fnfe, fnfe.Message);
                    // If there's an exception while comparing to document, then the file in
                    // the document is not accessible. Go ahead and remove this document from our
                    // recent documents list.
                    RecentDocumentList.RemoveAt(i);
                    // Steps back so the next pass examines the entry that shifted into slot i
                    // after the removal.
                    i--;
                }
            }

            return -1;
        }

        public void Save()
        {
            if (_lazyRecentDocuments != null)
            {
                var stringWriter = new StringWriter();
                try
                {
                    using (var writer = new XmlTextWriter(stringWriter))
                    {
                        writer.WriteStartElement("RecentDocuments");
                        foreach (IDocumentDescriptor descriptor in RecentDocumentList)
                        {
                            writer.WriteStartElement("RecentDocument");
                            // Stores the concrete type so loading can recreate it with
                            // Activator.CreateInstance, which needs a parameterless constructor.
                            writer.WriteAttributeString("type", descriptor.GetType().AssemblyQualifiedName);
                            descriptor.WriteXml(writer);
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                    }

                    // Written only after the whole XML is produced, so a failure part way leaves
                    // the previously stored value and is only logged.
                    _settings.GetSetting<string>(DOCUMENTSLIST_PREFERENCE).Value = stringWriter.ToString();
                }
                catch (Exception e)
                {
                    _log.LogError(e, "Failed to save list of recent documents");
                }
            }
        }

        private List<IDocumentDescriptor> RecentDocumentList
        {
            get
            {
                if (_lazyRecentDocumentList == null)
                {
                    // Assigned before parsing, so if loading fails the entries read so far are
                    // kept and loading is not attempted again.
                    _lazyRecentDocumentList = new List<IDocumentDescriptor>();

                    if (_settings.GetSetting(DOCUMENTSLIST_PREFERENCE, out string documentsList))
                    {
                        try
                        {
                            using (var reader = new XmlTextReader(new StringReader(documentsList)))
                            {
                                // Stops the reader from resolving external DTDs or entities
                                // referenced by the stored XML.
                                reader.XmlResolver = null;
                                while (reader.ReadToFollowing("RecentDocument"))
                                {
                                    string documentTypeAttribute = reader.GetAttribute("type");
                                    var documentType = Type.GetType(documentTypeAttribute);
                                    var documentDescriptor = (IDocumentDescriptor)Activator.CreateInstance(documentType);
                                    // The subtree reader confines the descriptor's ReadXml to the
                                    // current RecentDocument element.
                                    XmlReader subReader = reader.ReadSubtree();
                                    subReader.MoveToContent();
                                    subReader.ReadStartElement("RecentDocument");
                                    documentDescriptor.ReadXml(subReader);
                                    if (!subReader.IsEmptyElement)
                                    {
                                        subReader.ReadEndElement();
                                    }

                                    _lazyRecentDocumentList.Add(documentDescriptor);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            _log.LogError(e, "Failed to load list of recent documents");
                        }
                    }
                }

                return _lazyRecentDocumentList;
            }
        }

    }
}
