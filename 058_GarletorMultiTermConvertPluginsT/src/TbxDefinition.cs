/*
 * Saves and restores the termbase definition settings of a TBX-to-MultiTerm conversion in a
 * DataHelper property tree, and rebuilds the parent's builder objects from it. Save writes the
 * definition builder's indexes, descriptive fields, history fields, the entry template, the
 * options and three flags under fixed keys. Load reads the same keys and replaces the parent's
 * collections with freshly loaded ones. Descriptive fields nest, so both field routines recurse
 * into each field's children. LoadIndexes must run before LoadDefinition, because the entry
 * template reuses the index collection it builds and looks indexes up by label.
 */
namespace Garletor.MultiTerm.Convert.Plugins.Tbx
{
	using System;
	using System.Collections;
	using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
	using Garletor.MultiTerm.Convert.Utility;

	public class TbxDefinition
	{
		/// <summary>
		/// Defaults: history kept, index locale off; Manual keeps its default of false.
		/// </summary>
		public TbxDefinition(TbxToMtiX parent)
		{
			this.parent = parent;
			this.KeepHistory = true;
			this.UseIndexLocale = false;
		}

		/// <summary>
		/// Builds the parent's termbase definition from whatever the entry builder currently holds,
		/// so the entry template should be filled before calling.
		/// </summary>
		public void Create()
		{
			parent.DefinitionBuilder.CreateFromEntryBuilder(parent.EntryBuilder);
		}

		public DescriptiveFields AllFields			
		{
			get { return allFields; }
			set { allFields = value; }
		}

		public ArrayList TargetFieldNames
		{
			get { return targetFieldNames; }
		}

		public ArrayList TargetIndexNames
		{
			get { return targetIndexNames; }
		}

		public void Save(DataHelper dataHelper)
		{
			SaveIndexes(dataHelper);
			// Reads fields from parent.Definition rather than this instance's own allFields field.
			SaveFields(dataHelper, parent.Definition.AllFields);
			SaveHistoryFields(dataHelper, parent.DefinitionBuilder.HistoryFields);
			SaveDefinition(dataHelper);
			SaveOptions(dataHelper, parent.Options);
			dataHelper.SetProperty("keepHistory", this.KeepHistory.ToString());
			dataHelper.SetProperty("useIndexLocale", this.UseIndexLocale.ToString());
			dataHelper.SetProperty("manual", this.Manual.ToString());
		}

		public void Load(DataHelper dataHelper)
		{
			LoadIndexes(dataHelper);
			// Emptied here and not refilled by Load; loaded descriptive fields go only to
			// parent.Definition.AllFields.
			parent.DefinitionBuilder.DescriptiveFields = new DescriptiveFields();
			parent.Definition.AllFields = new DescriptiveFields();
			LoadFields(dataHelper, parent.Definition.AllFields);			
			parent.DefinitionBuilder.HistoryFields = new HistoryFields();
			LoadHistoryFields(dataHelper, parent.DefinitionBuilder.HistoryFields);			
			LoadDefinition(dataHelper);
			LoadOptions(dataHelper, parent.Options);
			// One local is reused for all three flag reads; each value is copied out before the
			// next read overwrites it.
			bool savedKeepHistory;
			dataHelper.GetProperty("keepHistory", out savedKeepHistory);
			KeepHistory = savedKeepHistory;
			dataHelper.GetProperty("useIndexLocale", out savedKeepHistory);
			UseIndexLocale = savedKeepHistory;
			dataHelper.GetProperty("manual", out savedKeepHistory);
			Manual = savedKeepHistory;
			
		}

		/// <summary>
		/// Only stored and handed back; Save and Load never read or write it.
		/// </summary>
		public DataHelper DefinitionTree
		{
			get { return definitionDataHelper; }
			set { definitionDataHelper = value; }
		}

		private void LoadIndexes(DataHelper dataHelper)
		{
			DataHelper indexSet;
			dataHelper.GetProperty("indexes", out indexSet);
			parent.DefinitionBuilder.Indexes = new Indexes();
			// Each name in the set selects one saved index subtree, which becomes a new Index
			// appended in enumeration order.
			foreach (string indexName in indexSet)
			{
				DataHelper index;
				indexSet.GetProperty(indexName, out index);
				Index newIndex = new Index();
				newIndex.Load(index);
				parent.DefinitionBuilder.Indexes.Add(newIndex);
			}
		}

		private void SaveIndexes(DataHelper dataHelper)
		{
			DataHelper indexSet = new DataHelper();
			foreach (Index index in parent.DefinitionBuilder.Indexes)
			{
				DataHelper indexProperties = new DataHelper();
				index.Save(indexProperties);
				// Saved with a null name; Load enumerates whatever names the set holds and reads
				// each entry back by that name.
				indexSet.SetProperty(null, indexProperties);
			}
			dataHelper.SetProperty("indexes", indexSet);
		}

		private void LoadDefinition(DataHelper dataHelper)
		{
			DataHelper definition;
			dataHelper.GetProperty("definition", out definition);
			// A missing definition key leaves the entry builder as it was, matching
			// SaveDefinition, which writes nothing when the template has no fields.
			if (definition == null)
				return;

			parent.EntryBuilder.Fields = new DescriptiveFields();
			LoadFields(definition, parent.EntryBuilder.Fields);

			// Shares the same collection, so field and term changes below also show up on the
			// definition builder's indexes.
			parent.EntryBuilder.Indexes = parent.DefinitionBuilder.Indexes;
			DataHelper indexSet;
			definition.GetProperty("indexes", out indexSet);
			foreach (string indexName in indexSet)
			{
				DataHelper indexProperties;
				indexSet.GetProperty(indexName, out indexProperties);
				// Names here are the labels written by SaveDefinition; an index with that label
				// must already be in the collection loaded by LoadIndexes.
				Index index = parent.EntryBuilder.Indexes[indexName];
				index.Fields = new DescriptiveFields();
				LoadFields(indexProperties, index.Fields);
				// Each index gets exactly one placeholder term, which LoadTerms then fills.
				index.Terms = new Terms();
				Term term = new Term();
				index.Terms.Add(term);
				LoadTerms(indexProperties, index.Terms);
			}
		}

		private void SaveDefinition(DataHelper dataHelper)
		{
			DataHelper definition = new DataHelper();
			// Returns before writing the definition key, so Load later finds no definition
			// subtree.
			if (parent.EntryBuilder.Fields == null)
				return;

			SaveFields(definition, parent.EntryBuilder.Fields);
			DataHelper indexSet = new DataHelper();
			foreach (Index index in parent.EntryBuilder.Indexes)
			{
				DataHelper indexProperties = new DataHelper();
				SaveFields(indexProperties, index.Fields);
				SaveTerms(indexProperties, index.Terms);
				// Keyed by label so LoadDefinition can find the matching loaded index.
				indexSet.SetProperty(index.Label, indexProperties);
			}
			definition.SetProperty("indexes", indexSet);
			dataHelper.SetProperty("definition", definition);
		}

		private void LoadTerms(DataHelper dataHelper, Terms terms)
		{ 
			DataHelper fields;
			dataHelper.GetProperty("terms", out fields);
			// Only the first term carries fields; SaveTerms likewise writes only terms[0].
			terms[0].Fields = new DescriptiveFields();
			LoadFields(fields, terms[0].Fields);
		}

		private void SaveTerms(DataHelper dataHelper, Terms terms)
		{
			DataHelper fields = new DataHelper();
			SaveFields(fields, terms[0].Fields);
			dataHelper.SetProperty("terms", fields);
		}

		private void LoadFields(DataHelper dataHelper, DescriptiveFields fields)
		{
			DataHelper fieldSet;
			dataHelper.GetProperty("fields", out fieldSet);
			foreach (string fieldName in fieldSet)
			{
				DataHelper field;
				fieldSet.GetProperty(fieldName, out field);
				DescriptiveField newField = new DescriptiveField();
				newField.Load(field);
				fields.Add(newField);
				// Recursion: the child field list is read from this field's own "fields" subtree,
				// for any depth of nesting.
				newField.Fields = new DescriptiveFields();
				LoadFields(field, newField.Fields);
			}
		}

		private void SaveFields(DataHelper dataHelper, DescriptiveFields fields)
		{
			DataHelper fieldSet = new DataHelper();
			foreach (DescriptiveField field in fields)
			{
				DataHelper fieldProperties = new DataHelper();
				field.Save(fieldProperties);
				// Mirrors LoadFields, writing child fields inside each field's own properties.
				SaveFields(fieldProperties, field.Fields);
				fieldSet.SetProperty(null, fieldProperties);
			}
			dataHelper.SetProperty("fields", fieldSet);
		}

		private void LoadHistoryFields(DataHelper dataHelper, HistoryFields fields)
		{
			DataHelper fieldSet;
			dataHelper.GetProperty("historyFields", out fieldSet);
			foreach (string fieldName in fieldSet)
			{
				DataHelper field;
				fieldSet.GetProperty(fieldName, out field);
				// Unlike descriptive fields, history fields are flat and have no children.
				HistoryField newField = new HistoryField();
				newField.Load(field);
				fields.Add(newField);
			}
		}

		private void SaveHistoryFields(DataHelper dataHelper, HistoryFields fields)
		{
			DataHelper fieldSet = new DataHelper();
			foreach (HistoryField field in fields)
			{
				DataHelper fieldProperties = new DataHelper();
				field.Save(fieldProperties);
				fieldSet.SetProperty(null, fieldProperties);
			}
			dataHelper.SetProperty("historyFields", fieldSet);
		}

		private void LoadOptions(DataHelper dataHelper, TbxOptions options)
		{
			bool validate;
			dataHelper.GetProperty("Validate", out validate);
			options.Validate = validate;
			string xsdFile;
			dataHelper.GetProperty("XsdFile", out xsdFile);
			options.XsdFile = xsdFile;
		}

		private void SaveOptions(DataHelper dataHelper, TbxOptions options)
		{
			// Stored as text via ToString; LoadOptions reads it back through the bool overload of
			// GetProperty.
			dataHelper.SetProperty("Validate", options.Validate.ToString());
			dataHelper.SetProperty("XsdFile", options.XsdFile);
		}

		private DataHelper definitionDataHelper;
		private readonly TbxToMtiX parent;
		private DescriptiveFields allFields;
		/// <summary>
		/// The references are readonly, but the getters return the lists themselves, so callers can
		/// change their contents.
		/// </summary>
		private readonly ArrayList targetFieldNames = new ArrayList();
		private readonly ArrayList targetIndexNames = new ArrayList();
		public bool KeepHistory;
    	public bool UseIndexLocale;
		public bool Manual;

	}
}
