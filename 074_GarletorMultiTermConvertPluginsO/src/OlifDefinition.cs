/*
 * Saves a conversion setup into nested DataHelper property trees, and loads it back onto the
 * parent converter's entry builder and options. Save writes four parts in order: the index list,
 * the entry definition (entry, index and term fields without picklist values), the full
 * descriptive field set with picklist values, and the option values. Load reads them in the same
 * order, and that order matters, since LoadDefinition looks up each index by name in the
 * collection LoadIndexes has just rebuilt. Fields nest recursively, with each field's subfields
 * stored under its own "fields" property.
 */
namespace Garletor.MultiTerm.Convert.Plugins.Olif {
    using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
    using Garletor.MultiTerm.Convert.Utility;
    using System.Collections;

    public class OlifDefinition {

        #region Private fields

        /// <summary>
        /// Converter whose entry builder, definition builder, options and definition this class
        /// reads and replaces; every save and load goes through it.
        /// </summary>
        private Olif2MtiX _Parent;
        private Builder _Builder;
        /// <summary>
        /// Top-level descriptive fields. Save writes them with picklist values, and Load replaces
        /// them through the parent's Definition.
        /// </summary>
        private DescriptiveFields _AllFields;
        private ArrayList _TargetFieldNames = new ArrayList();
        private ArrayList _TargetIndexNames = new ArrayList();

        #endregion

        #region Public fields

        /// <summary>
        /// Get or set all descriptive fields
        /// </summary>
        public DescriptiveFields AllFields {
            get {return _AllFields; }
            set {_AllFields = value; }
        }
        /// <summary>
        /// Get the target field names
        /// </summary>
        public ArrayList TargetFieldNames
        {
            get { return _TargetFieldNames; }
        }
        /// <summary>
        /// Get the target index names
        /// </summary>
        public ArrayList TargetIndexNames
        {
            get { return _TargetIndexNames; }
        }

        #endregion

        #region Public methods

        public OlifDefinition(Olif2MtiX parent) {
            _Parent = parent;
        }
        /// <summary>
        /// Create a default, document-specific definition
        /// </summary>
        public void Create() {
            // Derives the definition from the parent's entry builder, then keeps a reference to
            // that same definition builder.
            _Parent.DefinitionBuilder.CreateFromEntryBuilder(_Parent.EntryBuilder);
            _Builder = _Parent.DefinitionBuilder;
        }
        public void Save(DataHelper dataHelper) {
            // Index settings go first. The per-index data written by SaveDefinition is keyed by
            // label and is matched against these indexes on load.
            SaveIndexes(dataHelper);
            SaveDefinition(dataHelper);
            SaveFields(dataHelper, _AllFields, true);
            SaveOptions(dataHelper, _Parent.Options);
        }
        public void Load(DataHelper dataHelper) {
            // Indexes must be rebuilt first, because LoadDefinition fetches each index by name
            // from this new collection instead of creating it.
            LoadIndexes(dataHelper);
            // Starts from an empty collection, so loaded fields are not appended to earlier ones.
            _Parent.Definition._AllFields = new DescriptiveFields();
            LoadDefinition(dataHelper);
            LoadFields(dataHelper, _Parent.Definition._AllFields);
            LoadOptions(dataHelper, _Parent.Options);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes each field as an unnamed entry under a "fields" property and recurses into its
        /// subfields with the same picklist flag, so the stored tree mirrors the field hierarchy at
        /// any depth.
        /// </summary>
        private void SaveFields(DataHelper dataHelper, DescriptiveFields fields, bool savePicklistValues) {
            DataHelper _fieldsDataHelper = new DataHelper();
            foreach(DescriptiveField _field in fields) {
                DataHelper _fieldDataHelper = new DataHelper();
                // Without picklist values, the lists are cleared on the live field objects only
                // while the field is saved, and their values are put back afterwards.
                ArrayList _picklistValues = null;
                if (!savePicklistValues) {
                    if (_field.PicklistValues != null) {
                        // Values are copied in order. For example, a list [A, B] is copied,
                        // cleared so the field saves an empty list, and then A and B are re-added
                        // in the same order after saving.
                        _picklistValues = new ArrayList();
                        foreach (object _value in _field.PicklistValues) {
                            _picklistValues.Add(_value);
                        }
                        _field.PicklistValues.Clear();
                    }
                }

                _field.Save(_fieldDataHelper);
                if (_picklistValues != null) {
                    foreach (object _value in _picklistValues) {
                        _field.PicklistValues.Add(_value);
                    }
                }
                SaveFields(_fieldDataHelper, _field.Fields, savePicklistValues);
                // A null name is passed for every field, so entries are not keyed by field name.
                _fieldsDataHelper.SetProperty(null, _fieldDataHelper);
            }
            dataHelper.SetProperty("fields", _fieldsDataHelper);
        }
        private void SaveDefinition(DataHelper dataHelper) {
            DataHelper _definitionDataHelper = new DataHelper();
            // With no entry fields, nothing is written under "definition", and LoadDefinition then
            // returns early on the missing property.
            if (_Parent.EntryBuilder.Fields == null) {
                return;
            }
            SaveFields(_definitionDataHelper, _Parent.EntryBuilder.Fields, false);

            DataHelper _indexesDataHelper = new DataHelper();
            foreach (Index _index in _Parent.EntryBuilder.Indexes) {
                DataHelper _indexDataHelper = new DataHelper();
                SaveFields(_indexDataHelper, _index.Fields, false);
                SaveTerms(_indexDataHelper, _index.Terms);

                // Keyed by label, so LoadDefinition can find the matching index in the rebuilt
                // collection.
                _indexesDataHelper.SetProperty(_index.Label, _indexDataHelper);
            }

            _definitionDataHelper.SetProperty("indexes", _indexesDataHelper);
            dataHelper.SetProperty("definition", _definitionDataHelper);
        }
        private void SaveTerms(DataHelper dataHelper, Terms terms) {
            DataHelper _termsDataHelper = new DataHelper();
            // Only the fields of the term collection are stored, not individual terms.
            SaveFields(_termsDataHelper, terms.Fields, false);
            dataHelper.SetProperty("terms", _termsDataHelper);
        }
        private void SaveIndexes(DataHelper dataHelper) {
            DataHelper _indexesDataHelper = new DataHelper();
            foreach (Index index in _Parent.EntryBuilder.Indexes) {
                DataHelper _indexDataHelper = new DataHelper();
                index.Save(_indexDataHelper);
                _indexesDataHelper.SetProperty(null, _indexDataHelper);
            }
            dataHelper.SetProperty("indexes", _indexesDataHelper);
        }
        private void SaveOptions(DataHelper dataHelper, OlifOptions options) {
            // Booleans are stored as their ToString text.
            dataHelper.SetProperty("AnalyseXdt", options.AnalyseXdt.ToString());
            dataHelper.SetProperty("CreateConceptIndex", options.CreateConceptIndex.ToString());
            dataHelper.SetProperty("DefaultUser", options.DefaultUser);
            dataHelper.SetProperty("Validate", options.Validate.ToString());
            dataHelper.SetProperty("XdtFile", options.XdtFile);
            dataHelper.SetProperty("XsdFile", options.XsdFile);
        }
        private void LoadDefinition(DataHelper dataHelper) {
            DataHelper _definitionDataHelper;
            dataHelper.GetProperty("definition", out _definitionDataHelper);
            if (_definitionDataHelper == null) {
                return;
            }
            _Parent.EntryBuilder.Fields = new DescriptiveFields();
            LoadFields(_definitionDataHelper, _Parent.EntryBuilder.Fields);
            DataHelper _indexesDataHelper;
            _definitionDataHelper.GetProperty("indexes", out _indexesDataHelper);
            // Each name must exist among the indexes LoadIndexes created, since the index is
            // fetched here, not created.
            foreach (string _indexName in _indexesDataHelper) {
                DataHelper _indexDataHelper;
                _indexesDataHelper.GetProperty(_indexName, out _indexDataHelper);
                Index _index = _Parent.EntryBuilder.Indexes[_indexName];
                _index.Fields = new DescriptiveFields();
                LoadFields(_indexDataHelper, _index.Fields);
                // Replaces the terms with a single fresh Term before the term-level fields are
                // loaded onto the collection.
                _index.Terms = new Terms();
                Term _term = new Term();
                _index.Terms.Add(_term);
                LoadTerms(_indexDataHelper, _index.Terms);
            }
        }
        private void LoadTerms(DataHelper dataHelper, Terms terms) {
            DataHelper _termsDataHelper;
            dataHelper.GetProperty("terms", out _termsDataHelper);
            terms.Fields = new DescriptiveFields();
            LoadFields(_termsDataHelper, terms.Fields);
        }
        private void LoadIndexes(DataHelper dataHelper) {
            DataHelper _indexesDataHelper;
            dataHelper.GetProperty("indexes", out _indexesDataHelper);
            // Replaces the whole index collection, discarding any existing indexes.
            _Parent.EntryBuilder.Indexes = new Indexes();
            foreach (string _name in _indexesDataHelper) {
                DataHelper _indexDataHelper;
                _indexesDataHelper.GetProperty(_name, out _indexDataHelper);
                Index _index = new Index();
                _index.Load(_indexDataHelper);
                _Parent.EntryBuilder.Indexes.Add(_index);
            }
        }
        private void LoadFields(DataHelper dataHelper, DescriptiveFields fields) {
            DataHelper _fieldsDataHelper;
            dataHelper.GetProperty("fields", out _fieldsDataHelper);
            foreach (string _name in _fieldsDataHelper) {
                DataHelper _fieldDataHelper;
                _fieldsDataHelper.GetProperty(_name, out _fieldDataHelper);
                DescriptiveField _field = new DescriptiveField();
                _field.Load(_fieldDataHelper);
                fields.Add(_field);
                // Subfields get a new collection and are loaded recursively from the field's own
                // "fields" property.
                _field.Fields = new DescriptiveFields();
                LoadFields(_fieldDataHelper, _field.Fields);
            }
        }
        private void LoadOptions(DataHelper dataHelper, OlifOptions options) {
            // Values are read straight into the option members; passing them by out works because
            // OlifOptions declares them as fields, not properties.
            dataHelper.GetProperty("AnalyseXdt", out options.AnalyseXdt);
            dataHelper.GetProperty("CreateConceptIndex", out options.CreateConceptIndex);
            dataHelper.GetProperty("DefaultUser", out options.DefaultUser);
            dataHelper.GetProperty("Validate", out options.Validate);
            dataHelper.GetProperty("XdtFile", out options.XdtFile);
            dataHelper.GetProperty("XsdFile", out options.XsdFile);
        }

        #endregion
    }
}
