/*
 * Converts an OLIF input file into termbase entries in two passes. Analyse reads every entry
 * through the reader and serialises each one to a temporary binary file beside the input,
 * recording its offset. It also groups entries into numbered concepts, by concept ID or through
 * shared main IDs, and collects field definitions and picklist values. PreProcess reopens that
 * file and rebuilds the definition's field lists; each Execute call then takes one remaining
 * concept, reads its entries back from their offsets and builds one entry with terms, fields,
 * cross-references and history. Init must set the temp path and InitReader or ReadUser must create
 * the reader before Analyse runs; PostProcess or Rollback deletes the temporary file.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.Reflection;

using Garletor.MultiTerm.Convert.Api;
using Garletor.MultiTerm.Convert.Wizard;
using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Builders.Entry;
using Garletor.MultiTerm.Convert.Plugins;
using Garletor.MultiTerm.Convert.Plugins.Olif.Gui;


namespace Garletor.MultiTerm.Convert.Plugins.Olif
{
    [Guid("AF17F919-51C6-4aab-82A3-ED36C7EFE679")]
    public class Olif2MtiX: IOtherToMtiX, IPlugin, IConversionPlugin, IWizardPagesHost
    {
        /// <summary>
        /// Built once, on first access of the Pages property.
        /// </summary>
        protected WizardPageCollection wizardPages = null;
        private ConversionDefinition _ConversionDefinition;
        private OlifOptions _OlifOptions = new OlifOptions();
        private Builders.TermbaseDefinition.Builder _DefinitionBuilder;
        private Builders.Entry.Builder _EntryBuilder;
        private Builders.Entry.Builder _ConceptBuilder;
        private OlifReader _Reader;
        /// <summary>
        /// During Analyse this is the zero-based index of the entry being read, and at the end the
        /// number read; PreProcess replaces it with the concept count, which Execute uses as its
        /// progress denominator.
        /// </summary>
        private int _Count;
        private int _ErrorCount;
        /// <summary>
        /// Main ID to concept number; filled only for the first concept that claims a main ID.
        /// </summary>
        private IDictionary _MainID2Concept = new Hashtable();
        /// <summary>
        /// Concept number to an ArrayList of entry indexes; Analyse fills it and each Execute call
        /// consumes and removes one key.
        /// </summary>
        private IDictionary _Concept2Entries = new Hashtable();
        /// <summary>
        /// Explicit concept ID to concept number, so later entries with the same concept ID join
        /// the same concept.
        /// </summary>
        private IDictionary _ConceptID2Concept = new Hashtable();
        /// <summary>
        /// Entry index to its byte offset in the temporary file, used by Execute to seek before
        /// deserialising.
        /// </summary>
        private IDictionary _Entry2Pos = new Hashtable();
        /// <summary>
        /// Each ID listed in an entry's EntryIDs to the main ID of the first entry that listed it.
        /// </summary>
        private IDictionary _UID2MainID = new Hashtable();
        /// <summary>
        /// Main ID to the offset of the first entry carrying it; cross-references resolve through
        /// this map.
        /// </summary>
        private IDictionary _MainID2Pos = new Hashtable();
        private OlifDefinition _Definition = null;
        /// <summary>
        /// Set by Init to "Analysis.tmp" in the input file's directory.
        /// </summary>
        private string _TmpPath;
        private BinaryWriter _TmpWriter;
        private BinaryReader _AnalysisReader;
        /// <summary>
        /// Set by Cancel and checked before and during the Analyse loop.
        /// </summary>
        private bool _Cancelled;


        //-------
        // framework interface
        //-------

        public OlifOptions Options
        {
            get { return _OlifOptions; }
        }
        public event ActionProgressHandler ActionProgress;

        public Builders.Entry.Builder EntryBuilder
        {
            get { return _EntryBuilder; }
        }

        public Builders.TermbaseDefinition.Builder DefinitionBuilder
        {
            get { return _DefinitionBuilder; }
        }

        /// <summary>
        /// Created lazily, so Load and Save work without any prior setup.
        /// </summary>
        public OlifDefinition Definition
        {
            get
            {
                if (_Definition == null)
                {
                    _Definition = new OlifDefinition(this);
                }
                return _Definition;
            }
        }

        /// <summary>
        /// Localization is initialised first so that later GetString calls resolve; the builders
        /// start with empty index and field collections that Analyse fills.
        /// </summary>
        public Olif2MtiX()
        {
            Localization.InitLocalization("Garletor.MultiTerm.Convert.Plugins.Olif.Resource.Strings");

            _EntryBuilder = new Builders.Entry.Builder();
            _EntryBuilder.Indexes = new Builders.TermbaseDefinition.Indexes();
            _EntryBuilder.Fields = new Builders.TermbaseDefinition.DescriptiveFields();
            _DefinitionBuilder = new Builders.TermbaseDefinition.Builder();
            _DefinitionBuilder.DescriptiveFields = new Builders.TermbaseDefinition.DescriptiveFields();

        }

        XmlDocument IOtherToMtiX.CreateTermbaseDefinition()
        {
            return _DefinitionBuilder.Content;
        }

        /// <summary>
        /// Opens the file written by Analyse for random-access reads, and switches _Count to the
        /// number of concepts so Execute's progress is measured per concept; it always returns
        /// false.
        /// </summary>
        bool IOtherToMtiX.PreProcess()
        {
            _AnalysisReader = new BinaryReader(new FileStream(_TmpPath, FileMode.Open));
            _Count = _Concept2Entries.Count;
            UpdateDefinitionFields();
            return false;
        }

        /// <summary>
        /// Rebuilds IndexFields and TermFields from the fields attached to the definition's indexes
        /// and terms, keeping the first field for each RenamedLabel, with separate sets for index
        /// and term level. DescriptiveFields is then rebuilt as the union of index, term and entry
        /// fields in that order. Picklist fields take their values from the collection as it was
        /// before clearing, matched by Label, so values gathered during Analyse carry over.
        /// </summary>
        private void UpdateDefinitionFields()
        {
            Hashtable used = new Hashtable();
            Hashtable presents = new Hashtable();
            ArrayList orgFields = new ArrayList();
            _DefinitionBuilder.TermFields.Clear();
            _DefinitionBuilder.IndexFields.Clear();
            foreach (Index index in _DefinitionBuilder.Indexes)
            {
                foreach (DescriptiveField field in index.Fields)
                {
                    if (!presents.Contains(field.RenamedLabel))
                    {
                        presents.Add(field.RenamedLabel, 0);
                        _DefinitionBuilder.IndexFields.Add(field);
                    }
                }
                foreach (Term term in index.Terms)
                {
                    foreach (DescriptiveField field in term.Fields)
                    {
                        if (!used.Contains(field.RenamedLabel))
                        {
                            used.Add(field.RenamedLabel, 0);
                            _DefinitionBuilder.TermFields.Add(field);
                        }
                    }
                }
            }
            // Built from the current fields before they are cleared, so previous picklist values
            // can be looked up by label below.
            DescriptiveFields oldFields = new DescriptiveFields(_DefinitionBuilder.DescriptiveFields);
            _DefinitionBuilder.DescriptiveFields.Clear();
            AddFields(_DefinitionBuilder.IndexFields, _DefinitionBuilder.DescriptiveFields);
            AddFields(_DefinitionBuilder.TermFields, _DefinitionBuilder.DescriptiveFields);
            AddFields(_DefinitionBuilder.EntryFields, _DefinitionBuilder.DescriptiveFields);
            foreach (DescriptiveField field in _DefinitionBuilder.DescriptiveFields)
            {
                if (FieldTypes.Picklist == field.Type)
                {
                    if (oldFields[field.Label] != null)
                    {
                        field.PicklistValues = oldFields[field.Label].PicklistValues;
                    }
                }
            }
        }

        /// <summary>
        /// Appends each source field whose RenamedLabel is not yet in target, then recurses into
        /// its subfields, so nested fields end up flat in target. For example, source field A with
        /// subfield B and an empty target gives target A then B; a second A is skipped but its
        /// subfields are still visited.
        /// </summary>
        private void AddFields(DescriptiveFields source, DescriptiveFields target)
        {
            Hashtable tmp = new Hashtable();
            foreach (DescriptiveField field in target)
            {
                tmp.Add(field.RenamedLabel, 0);
            }
            foreach (DescriptiveField field in source)
            {
                if (!tmp.Contains(field.RenamedLabel))
                {
                    tmp.Add(field.RenamedLabel, 0);
                    target.Add(field);
                }
                if (field.Fields.Count > 0)
                {
                    AddFields(field.Fields, target);
                }
            }
        }

        /// <summary>
        /// Closing the files here also ends the Analyse loop through its flag check or through the
        /// exception raised by the closed writer.
        /// </summary>
        void IPlugin.Cancel(bool performCancel)
        {
            _Cancelled = performCancel;
            CloseFiles();
        }
        /// <summary>
        /// Closes both streams before deleting, since an open stream on the temporary file could
        /// block the delete.
        /// </summary>
        void IPlugin.Rollback()
        {
            CloseFiles();
            if (File.Exists(_TmpPath))
            {
                File.Delete(_TmpPath);
            }
        }

        /// <summary>
        /// Each stream is nulled after closing, so calling this again from Cancel, Rollback or the
        /// finally block in Analyse does nothing more.
        /// </summary>
        private void CloseFiles()
        {
            if (_TmpWriter != null)
            {
                _TmpWriter.Close();
                _TmpWriter = null;
            }
            if (_AnalysisReader != null)
            {
                _AnalysisReader.Close();
                _AnalysisReader = null;
            }
        }

        /// <summary>
        /// Clears every map and resets the reader, so a repeated analysis starts from scratch, then
        /// reads entries until ReadOlifEntry returns null. An exception ends the whole pass after
        /// it is shown and logged; entries read before it stay grouped and written. The finally
        /// block closes the writer so the temporary file is complete before PreProcess opens it.
        /// </summary>
        void IOtherToMtiX.Analyse()
        {
            if (_Cancelled)
            {
                return;
            }
            _UID2MainID.Clear();
            _MainID2Pos.Clear();
            _ConceptID2Concept.Clear();
            _Reader.Reset();
            _MainID2Concept.Clear();
            _Concept2Entries.Clear();
            _Entry2Pos.Clear();
            _Count = 0;

            // Running concept number; GetOrCreateConcept sets it to the current entry's concept
            // and AnalyseOneEntry registers IDs under it.
            int concept = 0;
            bool containsReference = false;
            XmlDocument doc = null;

            try
            {
                doc = _Reader.ReadOlifEntry();
                // One instance is reused; Set overwrites it with each new document.
                OlifEntry oEntry = new OlifEntry();
                _TmpWriter = new BinaryWriter(new FileStream(_TmpPath, FileMode.Create));

                while (doc != null)
                {

                    // Time to cancel?
                    if (_Cancelled)
                    {
                        break;
                    }

                    // The key is the entry index, because _Count is incremented only after the
                    // next read; GetOrCreateConcept appends the same index to the concept's list,
                    // so Execute can find the offset.
                    _Entry2Pos.Add(_Count, _TmpWriter.BaseStream.Position);
                    oEntry.Set(doc);

                    // Note, several entries can have the same main id because the main ids are
                    // only supposed to be unique within a language. The first possibility in
                    // entry order is used as concept root (these usually stems from the same
                    // origin anyway)
                    if (!_MainID2Pos.Contains(oEntry.MainID))
                    {
                        // Checked before serialising so the stored offset is the start of this
                        // entry's record.
                        _MainID2Pos.Add(oEntry.MainID, _TmpWriter.BaseStream.Position);
                    }

                    oEntry.Serialise(_TmpWriter);

                    AnalyseOneEntry(oEntry, ref concept, ref containsReference);

                    if (ActionProgress != null)
                    {
                        int prog = _Reader.CurrentPosition;
                        // The reader position is capped at 99 so completion is not reported before
                        // the loop ends.
                        ActionProgress((prog < 100) ? prog : 99);
                    }
                    doc = _Reader.ReadOlifEntry();
                    _ConversionDefinition.EntryCount = ++_Count;
                    // Lets the user interface process events, which is how a Cancel call can
                    // arrive during the loop.
                    Application.DoEvents();

                }
            }
            catch (Exception ex)
            {
                // A cancel closes the writer underneath the loop, so an exception then is expected
                // and is not reported.
                if (!_Cancelled)
                {
                    string entryContent = "(reading entry failed)";
                    if (doc != null)
                    {
                        entryContent = doc.InnerXml;
                    }
                    string titleError = Localization.GetString("ErrorConvertingEntry");
                    string logMessage = Localization.GetString("ErrorConvertingEntry") + " " + _Count.ToString() + ", " + "\r\n" + ex.Message + "\r\n" + Localization.GetString("EntryContent") + " \r\n" + entryContent;
                    MessageBox.Show(logMessage, titleError);
                    _ConversionDefinition.LogMessages.Add(logMessage);
                }
            }
            finally
            {
                CloseFiles();
            }

            // if we were cancelled now, _AnalysisReader is already closed
            if (_Cancelled)
            {
                return;
            }

            // ProcessOneEntry writes cross-references only when a "Cross-Reference" term field
            // exists for the entry's language, so the field is offered in the definition whenever
            // any entry had references.
            if (containsReference && (_DefinitionBuilder.DescriptiveFields["Cross-Reference"] == null))
            {
                _DefinitionBuilder.DescriptiveFields.Add(new DescriptiveField("Cross-Reference"));
            }

            // Validation errors are logged and also shown in a modal window after reading ends.
            if (0 < _Reader.ValidationErrors.Count)
            {
                foreach (string err in _Reader.ValidationErrors)
                {
                    _ConversionDefinition.LogMessages.Add(err);
                }
                ErrorWindow errWnd = new Gui.ErrorWindow(_Reader.ValidationErrors);
                errWnd.ShowDialog();
            }

            // The concept index is added to the definition's entry builder here so it appears in
            // the definition before any concept is built.
            if (_OlifOptions.CreateConceptIndex)
            {
                Index index = GetOrCreateIndex(_EntryBuilder, "Concept ID");
                index.Locale = "en";
            }

        }

        /// <summary>
        /// GetOrCreateConcept runs before this entry's own IDs are registered, so an entry can join
        /// only a concept that an earlier entry made known. Example: entry 0 has main ID m1,
        /// EntryIDs [u1], UIDs [u1] and no concept ID; it creates concept 1, maps u1 to m1 and m1
        /// to 1. Entry 1 with UIDs [u1] resolves u1 to m1 and joins concept 1.
        /// </summary>
        private void AnalyseOneEntry(OlifEntry entry, ref int concept, ref bool containsReference)
        {
            GetOrCreateConcept(entry, ref concept);
            StoreFieldDefinitions(entry);

            GetOrCreateIndex(_EntryBuilder, entry.Language);
            containsReference |= (0 < entry.CrossReferences.Count);

            foreach (string uid in entry.EntryIDs)
            {
                if (!_UID2MainID.Contains(uid))
                {
                    _UID2MainID.Add(uid, entry.MainID);
                }
            }
            // An empty concept ID means the entry has none and is not registered.
            if ("" != entry.ConceptID && !_ConceptID2Concept.Contains(entry.ConceptID))
            {
                _ConceptID2Concept.Add(entry.ConceptID, concept);
            }
            foreach (string uid in entry.UIDs)
            {
                // A UID never listed as an entry ID is treated as a main ID in its own right.
                string mainId = (string)_UID2MainID[uid];
                if (mainId == null)
                {
                    mainId = uid;
                }
                if (!_MainID2Concept.Contains(mainId))
                {
                    _MainID2Concept.Add(mainId, concept);
                }
            }
            if (ActionProgress != null)
            {
                int prog = _Reader.CurrentPosition;
                ActionProgress((prog < 100) ? prog : 99);
            }

        }

        /// <summary>
        /// An entry with a concept ID is matched only on that ID and its UIDs are ignored;
        /// otherwise the first UID whose main ID already has a concept decides. With no match a new
        /// number is Count + 1, for example 4 when concepts 1 to 3 exist, which stays distinct
        /// because Analyse never removes concepts. The entry's index is appended to the chosen
        /// concept's list.
        /// </summary>
        private void GetOrCreateConcept(OlifEntry entry, ref int concept)
        {
            ArrayList entryIds = null;
            if ("" != entry.ConceptID)
            {
                if (_ConceptID2Concept.Contains(entry.ConceptID))
                {
                    concept = (int)_ConceptID2Concept[entry.ConceptID];
                    entryIds = (ArrayList)_Concept2Entries[concept];
                }
            }
            else
            {
                foreach (string uid in entry.UIDs)
                {
                    string mainId = (string)_UID2MainID[uid];
                    if (mainId == null)
                    {
                        mainId = uid;
                    }
                    if (_MainID2Concept.Contains(mainId))
                    {
                        concept = (int)_MainID2Concept[mainId];
                        entryIds = (ArrayList)_Concept2Entries[concept];
                        break;
                    }
                }
            }
            if (entryIds == null)
            {
                entryIds = new ArrayList();
                concept = _Concept2Entries.Count + 1;
                _Concept2Entries.Add(concept, entryIds);
            }
            entryIds.Add(_Count);
        }

        /// <summary>
        /// Each call converts one concept: the first key of the Hashtable enumeration, so the order
        /// of concepts is unspecified. It returns null once every concept has been consumed. On an
        /// exception it logs the entry count and the last term read, counts the error, removes the
        /// concept so the next call moves on, and returns an empty document.
        /// </summary>
        XmlDocument IOtherToMtiX.Execute()
        {
            string term = "[none]";
            XmlDocument document = null;
            int concept = 0;
            try
            {
                // Created once and reset per concept, so every returned document holds only one
                // concept.
                if (_ConceptBuilder == null)
                {
                    _ConceptBuilder = new Builders.Entry.Builder();
                    _ConceptBuilder.Indexes = new Builders.TermbaseDefinition.Indexes();
                    _ConceptBuilder.Fields = new Builders.TermbaseDefinition.DescriptiveFields();
                }
                if (_Concept2Entries.Count == 0)
                {
                    // shouldn't be convertet, this is an odd entry
                    return null;
                }
                IEnumerator iEnm = _Concept2Entries.Keys.GetEnumerator();
                iEnm.MoveNext();
                concept = (int)iEnm.Current;
                ArrayList entryIds = (ArrayList)_Concept2Entries[concept];
                OlifEntry oEntry = new OlifEntry();

                _ConceptBuilder.Reset();
                // Set from ConceptUserId or ConceptUniversalId by StoreOlifFields; when several
                // entries carry one, the last entry processed wins.
                string conceptId = null;
                foreach (int id in entryIds)
                {
                    // Execute seeks before every read, so ProcessOneEntry moving the same reader
                    // for cross-references does not disturb this loop.
                    _AnalysisReader.BaseStream.Position = (long)_Entry2Pos[id];
                    oEntry.DeSerialise(_AnalysisReader);
                    term = oEntry.Term;
                    ProcessOneEntry(oEntry, _ConceptBuilder, ref conceptId);
                }

                SetFields(_ConceptBuilder);
                AddConceptIndex(_ConceptBuilder, conceptId);


                // Example: with 10 concepts at PreProcess and 4 still in the map before removal,
                // progress is (10 - 4) * 100 / 10 = 60.
                int progress = (int)((((double)(_Count - _Concept2Entries.Count)) * 100) / _Count);
                ActionProgress(progress < 100 ? progress : 99);

                document = _ConceptBuilder.Content;
                // Removed only after the content is taken, so the next call picks a different
                // concept.
                _Concept2Entries.Remove(concept);
            }
            catch (Exception ex)
            {
                _ConversionDefinition.LogMessages.Add(Localization.GetString("ErrorConvertingEntry") + " " + _Count.ToString() + ", " + term + "\r\n" + ex.Message);
                _ErrorCount++;
                _Concept2Entries.Remove(concept);
                return new XmlDocument();
            }
            return document;
        }

        /// <summary>
        /// Adds the entry's plain term to its language index in the concept builder, with its
        /// fields and history. Each cross-reference has the form type]id: with "[syn]u7" the type
        /// is "[syn]" and the ID "u7", which is mapped to a main ID when known and skipped when no
        /// entry has that main ID. The referenced entry is read back to build a link such as
        /// Tlink="de:Haus" with text "[syn] Haus". Without ']' the whole string is the ID and the
        /// type is empty.
        /// </summary>
        private void ProcessOneEntry(OlifEntry entry, Builders.Entry.Builder conceptBuilder, ref string conceptId)
        {
            Index index = GetOrCreateIndex(conceptBuilder, entry.Language);
            Term term = new Term(entry.PlainTerm);
            StoreOlifFields(entry, term, ref conceptId);
            index.Terms.Add(term);
            if (_DefinitionBuilder.Indexes[entry.Language].Terms.Fields["Cross-Reference"] == null)
            {
                return;
            }
            if (0 >= entry.CrossReferences.Count)
            {
                return;
            }
            OlifEntry xOEntry = new OlifEntry();
            foreach (string xRef in entry.CrossReferences)
            {
                string us = xRef.Substring(xRef.IndexOf(']') + 1);
                if (_UID2MainID.Contains(us))
                {
                    us = (string)_UID2MainID[us];
                }
                if (!_MainID2Pos.Contains(us))
                {
                    continue;
                }
                long pos = (long)_MainID2Pos[us];
                _AnalysisReader.BaseStream.Position = pos;
                xOEntry.DeSerialise(_AnalysisReader);
                string type = xRef.Substring(0, xRef.IndexOf(']') + 1);
                string value = string.Format("<xref Tlink=\"{0}:{1}\">{2} {1}</xref>", xOEntry.Language, xOEntry.Term, type);
                DescriptiveField field = new DescriptiveField(_DefinitionBuilder.Indexes[entry.Language].Terms.Fields["Cross-Reference"]);
                field.Value = value;
                term.Fields.Add(field);
            }
        }

        /// <summary>
        /// The Concept ID index is ensured in both the definition's entry builder and the concept
        /// builder with locale "en". A concept without an ID gets a new GUID as its term, and the
        /// substitution is logged.
        /// </summary>
        private void AddConceptIndex(Builders.Entry.Builder conceptBuilder, string id)
        {
            if (_OlifOptions.CreateConceptIndex)
            {
                Index conceptIdIndex = GetOrCreateIndex(_EntryBuilder, "Concept ID");
                conceptIdIndex.Locale = "en";
                conceptIdIndex = GetOrCreateIndex(conceptBuilder, "Concept ID");
                conceptIdIndex.Locale = "en";
                if (null == id)
                {
                    id = Guid.NewGuid().ToString();
                    _ConversionDefinition.LogMessages.Add(string.Format(Localization.GetString("errorMissingConceptId"), id));
                }
                Term term = new Term(id);
                conceptIdIndex.Terms.Add(term);
            }
        }

        /// <summary>
        /// Picklist values were collected for every field during Analyse; here they are dropped
        /// from fields that did not end up as picklists. The temporary file is closed and deleted
        /// afterwards.
        /// </summary>
        bool IOtherToMtiX.PostProcess()
        {
            foreach (DescriptiveField field in _DefinitionBuilder.DescriptiveFields)
            {
                if (FieldTypes.Picklist != field.Type)
                {
                    field.PicklistValues = null;
                }
            }
            _AnalysisReader.Close();
            File.Delete(_TmpPath);
            return false;
        }

        /// <summary>
        /// Ensures a definition field exists for every label used in the entry and adds each
        /// distinct value to its PicklistValues, so every value seen across all entries is
        /// available as a picklist choice.
        /// </summary>
        private void StoreFieldDefinitions(OlifEntry oEntry)
        {
            foreach (string label in oEntry.Fields.Keys)
            {
                // Don't want to reuse them.
                if (_OlifOptions.CreateConceptIndex
                    &&
                    (("ConceptUserId" == label) || ("ConceptUniversalId" == label)))
                {
                    continue;
                }
                DescriptiveField defField = _DefinitionBuilder.DescriptiveFields[label];
                if (defField == null)
                {
                    defField = new DescriptiveField(label);
                    _DefinitionBuilder.DescriptiveFields.Add(defField);
                }
                foreach (string val in (ArrayList)oEntry.Fields[label])
                {
                    if (!defField.PicklistValues.Contains(val))
                    {
                        defField.PicklistValues.Add(val);
                    }
                }
            }
        }

        /// <summary>
        /// Every value of every label becomes its own field on the term, so a label with three
        /// values yields three fields. A concept ID label sets conceptId from its first value and,
        /// with the concept index option on, is not added as a field.
        /// </summary>
        private void StoreOlifFields(OlifEntry oEntry, Term term, ref string conceptId)
        {
            foreach (string label in oEntry.Fields.Keys)
            {
                if (("ConceptUserId" == label) || ("ConceptUniversalId" == label))
                {
                    conceptId = ((ArrayList)oEntry.Fields[label])[0].ToString();
                    if (_OlifOptions.CreateConceptIndex)
                    {
                        continue;
                    }
                }
                foreach (string val in (ArrayList)oEntry.Fields[label])
                {
                    DescriptiveField field = new DescriptiveField(label);
                    field.Value = val;
                    term.Fields.Add(field);
                }
            }
            // The history fields are added once per term, after all field labels.
            string changeUser = oEntry.ChangeUser;
            string creationUser = oEntry.CreationUser;
            string changeDate = oEntry.ChangeDate;

            // History defaults apply only when at least one of the three values is present; with
            // all three empty no history is written. Example: only a change date present gives
            // both users the default user.
            if ("" != changeDate + changeUser + creationUser)
            {
                // fill with default
                if ("" == changeUser)
                {
                    changeUser = _OlifOptions.DefaultUser;
                }
                if ("" == creationUser)
                {
                    creationUser = _OlifOptions.DefaultUser;
                }
                if ("" == changeDate)
                {
                    // The "s" format gives a sortable date and time string.
                    changeDate = DateTime.Now.ToString("s");
                }
            }
            if ("" != changeDate)
            {
                HistoryField h = new HistoryField("ModificationDate", HistoryFieldTypes.ModificationDate);
                h.Content = changeDate;
                term.History.Add(h);
            }
            if ("" != changeUser)
            {
                HistoryField h = new HistoryField("ModificationUser", HistoryFieldTypes.ModificationUser);
                h.Content = changeUser;
                term.History.Add(h);
            }
            if ("" != creationUser)
            {
                HistoryField h = new HistoryField("CreationUser", HistoryFieldTypes.CreationUser);
                h.Content = creationUser;
                term.History.Add(h);
            }

        }

        /// <summary>
        /// CollectPotentialFields copies every term field up to the term, index and entry levels;
        /// FinalizeFields then keeps at each level only the fields the definition's entry builder
        /// places there. It relies on Analyse having created an index for each language in that
        /// builder.
        /// </summary>
        private void SetFields(Builders.Entry.Builder entry)
        {
            CollectPotentialFields(entry);
            foreach (Index analysedIndex in entry.Indexes)
            {
                Index defIndex = _EntryBuilder.Indexes[analysedIndex.Label];
                FinalizeFields(analysedIndex.Fields, defIndex.Fields);
                foreach (Term term in analysedIndex.Terms)
                {
                    FinalizeFields(term.Fields, defIndex.Terms.Fields);
                }
            }
            FinalizeFields(entry.Fields, _EntryBuilder.Fields);
        }

        /// <summary>
        /// MeltField replaces by label, so when two terms of one index both carry "Note", with
        /// values "a" then "b", the index and entry levels keep "b".
        /// </summary>
        private void CollectPotentialFields(Builders.Entry.Builder entry)
        {
            foreach (Index analysedIndex in entry.Indexes)
            {
                foreach (Term term in analysedIndex.Terms)
                {
                    foreach (DescriptiveField field in term.Fields)
                    {
                        MeltField(analysedIndex.Terms.Fields, field);
                        MeltField(analysedIndex.Fields, field);
                        MeltField(entry.Fields, field);
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift fields not yet visited. checkSubStructure
        /// holds every field from before pruning, so a field removed at this level can still be
        /// nested under a parent by AddSubFields. Kept fields take the definition's RenamedLabel,
        /// and date-time fields are normalised.
        /// </summary>
        private void FinalizeFields(DescriptiveFields potentialFields, DescriptiveFields definedFields)
        {
            DescriptiveFields checkSubStructure = new DescriptiveFields(potentialFields);
            int stop = checkSubStructure.Count;
            for (int i = stop - 1; i >= 0; i--)
            {
                DescriptiveField entryField = potentialFields[i];
                string label = entryField.Label;
                DescriptiveField defField = definedFields[label];
                if (defField == null)
                {
                    potentialFields.RemoveAt(i);
                    continue;
                }
                entryField.RenamedLabel = defField.RenamedLabel;
                if (FieldTypes.DateTime == _DefinitionBuilder.DescriptiveFields[label].Type)
                {
                    entryField.Value = OlifEntry.NormaliseDateTime(entryField.Value);
                }
            }
            foreach (DescriptiveField entryField in potentialFields)
            {
                AddSubFields(entryField, checkSubStructure, definedFields[entryField.Label].Fields);
            }
        }

        /// <summary>
        /// For each subfield the definition places under this field, a copy of the matching
        /// potential field is nested, recursing for deeper levels. Example: definition field Source
        /// has subfield Date; if both Source and Date are present, the Source field receives a copy
        /// of Date.
        /// </summary>
        private void AddSubFields(DescriptiveField field, DescriptiveFields potentialFields, DescriptiveFields definedFields)
        {
            foreach (DescriptiveField definedField in definedFields)
            {
                DescriptiveField entryDefinedField = potentialFields[definedField.Label];
                if (entryDefinedField == null)
                {
                    continue;
                }
                DescriptiveField entryNewDefinedField = new DescriptiveField(entryDefinedField);
                AddSubFields(entryNewDefinedField, potentialFields, definedField.Fields);
                MeltField(field.Fields, entryNewDefinedField);
            }
        }

        /// <summary>
        /// Keeps at most one field per label; a replaced field moves to the end of the collection.
        /// </summary>
        private void MeltField(DescriptiveFields fields, DescriptiveField newField)
        {
            DescriptiveField old = fields[newField.Label];
            if (old != null)
            {
                fields.Remove(old);
            }
            fields.Add(new DescriptiveField(newField));
        }

        /// <summary>
        /// Looks up the index by Label; a new index takes its RenamedLabel from the index of the
        /// same language in the definition's entry builder, so concept entries use the renamed
        /// labels chosen there.
        /// </summary>
        private Index GetOrCreateIndex(Builders.Entry.Builder builder, string language)
        {
            foreach (Index index in builder.Indexes)
            {
                if (index.Label == language)
                {
                    return index;
                }
            }
            Index indexOfDefinition = _EntryBuilder.Indexes[language];
            Index newIndex = new Index(language, language);
            if (indexOfDefinition != null)
            {
                newIndex.RenamedLabel = indexOfDefinition.RenamedLabel;
            }
            newIndex.Terms = new Terms();
            builder.Indexes.Add(newIndex);
            return newIndex;
        }

        //-------
        // plugin interface
        //-------


        string IPlugin.Description
        {
            get { return Localization.GetString("pluginDescription"); }
        }
        void IPlugin.Dispose()
        {
        }

        /// <summary>
        /// Example: "C:/data/in.xml" becomes "C:\data\Analysis.tmp". A path without any separator
        /// gives just "Analysis.tmp", relative to the current directory.
        /// </summary>
        void IPlugin.Init()
        {
            // create a temporary file for the analysis
            // use the same dir as the input file name
            _TmpPath = _ConversionDefinition.InputFileName;
            _TmpPath = _TmpPath.Replace('/', '\\');
            _TmpPath = _TmpPath.Substring(0, _TmpPath.LastIndexOf('\\') + 1) + "Analysis.tmp";
        }

        /// <summary>
        /// Each call replaces the reader, so any reading position is lost.
        /// </summary>
        public void InitReader()
        {
            _Reader = new OlifReader(_ConversionDefinition.InputFileName, _OlifOptions, _ConversionDefinition);
        }

        /// <summary>
        /// provide the converter plugin, the user name used in olif
        /// </summary>
        /// <returns>the user name</returns>
        public string ReadUser()
        {
            // A new reader is created on every call, and a fixed name is returned when the file
            // names no user.
            InitReader();
            string user = _Reader.ReadUser();
            if (user == null)
            {
                user = "MT Olif Converter";
            }
            return user;
        }


        void IPlugin.Load(DataHelper dataHelper)
        {
            DataHelper olifData;

            // The plugin's settings are stored as a nested container under one key, the same key
            // Save writes.
            dataHelper.GetProperty("OlifToMtixPluginData", out olifData);
            Definition.Load(olifData);
        }
        string IPlugin.Name
        {
            get { return Localization.GetString("pluginTitle"); }
        }
        void IPlugin.Save(DataHelper dataHelper)
        {
            DataHelper olifData = new DataHelper();

            Definition.Save(olifData);

            // place the data container (me) into the repository
            dataHelper.SetProperty("OlifToMtixPluginData", olifData);
        }

        /// <summary>
        /// Reads the GuidAttribute on the runtime type, so the ID is the one declared on this
        /// class.
        /// </summary>
        Guid IPlugin.UniqueId
        {
            get
            {
                // Get the PluginGUID assigned to the plugin class via
                // the class constructor GuidAttribute.
                object[] result = this.GetType().GetCustomAttributes(typeof(GuidAttribute), true);
                return new Guid(((GuidAttribute)result[0]).Value);
            }
        }

        ConversionDefinition IConversionPlugin.ConversionDefinition
        {
            get { return _ConversionDefinition; }
            set { _ConversionDefinition = value; }

        }

        string IConversionPlugin.InputFileFilter
        {
            get { return Localization.GetString("pluginInputFilter"); }
        }

        string IConversionPlugin.OutputFileFilter
        {
            get { return Localization.GetString("pluginInputFilter"); }
        }

        void IWizardPagesHost.OnAfterShow()
        {
        }

        void IWizardPagesHost.OnBeforeShow()
        {
        }

        /// <summary>
        /// The pages are created once, in order options, analysis, fields and definition, and the
        /// same collection is returned afterwards.
        /// </summary>
        WizardPageCollection IWizardPagesHost.Pages
        {
            get
            {
                if (wizardPages == null)
                {
                    WizardPage[] pages = new WizardPage[]
					{
                        new OptionsPluginPage(this),
                        new AnalysisPage(),
                        new FieldsPluginPage(this),
                        new DefinitionPluginPage(this)
					};
                    wizardPages = new WizardPageCollection();
                    wizardPages.AddRange(pages);
                }
                return wizardPages;
            }
        }
    }
}
