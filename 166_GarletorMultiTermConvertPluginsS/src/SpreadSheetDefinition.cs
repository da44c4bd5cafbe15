/*
 * Holds the user's mapping of spreadsheet columns to termbase fields and indexes and turns it into
 * builder definitions on the parent plugin. Fields is keyed by position and holds DescriptiveField
 * or Index values; Locales translates an index's locale key. PreCreate must run first: it rebuilds
 * the definition builder's indexes and descriptive fields from Fields, expanding numbered
 * duplicate columns and asking the user to rename XML-unsafe names. Create then walks
 * DefinitionTree into the entry builder, resolving tags against those descriptive fields, and
 * passes it to CreateFromEntryBuilder. Save and Load persist Fields and DefinitionTree.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using Garletor.MultiTerm.Convert.Utility;
using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using TermbaseDefinition = Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	public class SpreadSheetDefinition
	{
        /// <summary>
        /// Outcome of PreCreate: success, a rename the user cancelled, or no index in the result.
        /// </summary>
        public enum PreCreateResult
        {
            OK,
            InvalidFieldName,
            NoIndex,
        };

		/// <summary>
		/// The reader's header map, captured by PreCreate; FixField reads and writes it and needs
		/// PreCreate to have set it, and its renames reach the reader's later header lookups.
		/// </summary>
		Dictionary<string, string> _HeaderMap;

		private ListDictionary fields;
		private ListDictionary locales;
		private DataHelper definitionDataHelper;
		private SpreadSheetToMtiX parent;

		public SpreadSheetDefinition(SpreadSheetToMtiX parent)
		{
			this.parent = parent;
		}

		public PreCreateResult PreCreate(ListBox.ObjectCollection listItems)
		{
			parent.DefinitionBuilder.Indexes = new TermbaseDefinition.Indexes();
			parent.DefinitionBuilder.DescriptiveFields = new DescriptiveFields();

            _HeaderMap = parent.Reader.HeaderMap();
            string[] originalFields = parent.Reader.GetHeaderFields();
			
			// Values are matched by exact type: a DescriptiveField becomes a descriptive field,
			// and any other value is cast to Index.
			foreach (object o in Fields.Values)
			{
				if (o.GetType() == typeof(TermbaseDefinition.DescriptiveField)) // do not use the built in O RTTI since it doesn't get overridden for us
				{
					if (!FixDField(listItems, (DescriptiveField)o))
                        return PreCreateResult.InvalidFieldName;

					DescriptiveField toAdd = new DescriptiveField((DescriptiveField)o);
					
					// Numbered header copies take the place of the plain label: with headers "Note
					// #1" and "Note #2" the check adds both numbered copies and returns 3, so the
					// plain "Note" is added only when it returns 1.
					if (CheckDuplicateFields(originalFields, toAdd, parent.DefinitionBuilder) == 1)
						parent.DefinitionBuilder.DescriptiveFields.Add(toAdd);
				}
				else
				{
					if (!FixIField(listItems, (TermbaseDefinition.Index)o))
						return PreCreateResult.InvalidFieldName;

					TermbaseDefinition.Index toAdd = new TermbaseDefinition.Index((TermbaseDefinition.Index)o);
					// Replaces the locale key with its entry in Locales; a key missing there
					// leaves null.
					toAdd.Locale = (string)locales[toAdd.Locale];
					if (CheckDuplicateIndexes(originalFields, toAdd, parent.DefinitionBuilder) == 1)
						parent.DefinitionBuilder.Indexes.Add(toAdd);
				}
			}

			if (parent.DefinitionBuilder.Indexes.Count == 0)
				return PreCreateResult.NoIndex;

            return PreCreateResult.OK;
		}
		
		public void Create()
		{
			parent.EntryBuilder.Fields = new TermbaseDefinition.DescriptiveFields();
			// Shares the Indexes collection built by PreCreate, so setting their Fields and Terms
			// below also changes the definition builder's indexes.
			parent.EntryBuilder.Indexes = parent.DefinitionBuilder.Indexes;
			AddFieldsToCollection(definitionDataHelper, parent.EntryBuilder.Fields, parent.DefinitionBuilder);
                
			DataHelper dhIndexes;
			definitionDataHelper.GetProperty("indexes", out dhIndexes);
			int indexNo = 0;
 			// Children of "indexes" are paired with builder indexes by position, and each index
 			// gets exactly one term built from its "term" node.
 			foreach (string indexName in dhIndexes)
			{
				DataHelper dhIndex;
				dhIndexes.GetProperty(indexName, out dhIndex);
                parent.EntryBuilder.Indexes[indexNo].Fields = new TermbaseDefinition.DescriptiveFields();
                parent.EntryBuilder.Indexes[indexNo].Terms = new Terms();
                AddFieldsToCollection(dhIndex, parent.EntryBuilder.Indexes[indexNo].Fields, parent.DefinitionBuilder);

				DataHelper dhTerm;
				dhIndex.GetProperty("term", out dhTerm);
                Term term = new Term();
				term.Fields = new TermbaseDefinition.DescriptiveFields();
				AddFieldsToCollection(dhTerm, term.Fields, parent.DefinitionBuilder);
				parent.EntryBuilder.Indexes[indexNo].Terms.Add(term);
				indexNo++;
			}

			parent.DefinitionBuilder.CreateFromEntryBuilder(parent.EntryBuilder); 			
		}

		public virtual void Save(DataHelper dataHelper)
		{
			SaveFields(dataHelper);
			// The definition tree is stored as it is; Load replaces the current tree with the
			// stored one.
			dataHelper.SetProperty("definition", definitionDataHelper);
		}

		public virtual void Load(DataHelper dataHelper)
		{
			LoadFields(dataHelper);
			dataHelper.GetProperty("definition", out definitionDataHelper);
		}

		public ListDictionary Fields
		{
			get 
			{
				if (fields == null) fields = new ListDictionary();
				return fields;
			}
		}

		public ListDictionary Locales
		{
			get
			{
				if (locales == null) locales = new ListDictionary();
				return locales;
			}
		}
		public DataHelper DefinitionTree 
		{ 
			get { return definitionDataHelper; }
			set { definitionDataHelper = value; }
		}

		private int CheckDuplicateFields(string[] originalFields, TermbaseDefinition.DescriptiveField descField, Builder builder)
		{
			int term_count = 1;
			// Numbers must appear in ascending order: headers "Note #2", "Note #1" match only
			// "Note #1" and return 2.
			for (int field_i = 0; field_i < originalFields.Length; field_i++)
			{
				if (descField.Label + " #" + term_count.ToString() == originalFields[field_i])
				{
					DescriptiveField tempField = new DescriptiveField(descField);
					tempField.Label = descField.Label + " #" + term_count.ToString();
					builder.DescriptiveFields.Add(tempField);
					term_count++;
				} 
			}
			//returns what you'd want the next count to be
			return term_count;
		}

		public bool FixDField(ListBox.ObjectCollection listItems, TermbaseDefinition.DescriptiveField field)
		{
			string fieldName = field.Label;
			bool ret = FixField(listItems, ref fieldName);
			if (ret)
				field.Label = fieldName;

			return ret;
		}

		public bool FixIField(ListBox.ObjectCollection listItems, TermbaseDefinition.Index field)
		{
			string fieldName = field.Label;
			bool ret = FixField(listItems, ref fieldName);
			if (ret)
				field.Label = fieldName;

			return ret;
		}

		/// <summary>
		/// Loops until MakeStringXmlSafe leaves the trimmed name unchanged. The first failure tries
		/// the header map entry for the untrimmed name, and later ones open ChangeFieldDialog. OK
		/// records the rename in the header map and the list box and rechecks it; Cancel returns
		/// false and leaves fieldName untouched. A name that passes at once comes back trimmed.
		/// </summary>
		public bool FixField(ListBox.ObjectCollection listItems, ref string fieldName)
		{
			string temp = fieldName.Trim();
			bool mapTried = false;

            while (XmlUtility.MakeStringXmlSafe(ref temp))
			{
				if (!mapTried && _HeaderMap.ContainsKey(fieldName))
				{
					mapTried = true;
					temp = _HeaderMap[fieldName];
				}
				else
				{
					ChangeFieldDialog dlg = new ChangeFieldDialog(fieldName);
					dlg.StartPosition = FormStartPosition.CenterScreen;

					if (dlg.ShowDialog() == DialogResult.OK)
					{
						_HeaderMap[fieldName] = dlg.FieldName;
						ReplaceListItem(listItems, fieldName, dlg.FieldName);
						temp = dlg.FieldName;
					}
					else
					{
						return false;
					}
				}
			}

			fieldName = temp;
			return true;
		}

		private void ReplaceListItem(ListBox.ObjectCollection listItems, string source, string target)
		{
			// Only the first item equal to the old name is replaced; every item is cast to string.
			for (int i = 0; i < listItems.Count; i++)
			{
				string listItem = (string)listItems[i];
				if (listItem == source)
				{
					listItems[i] = target;
					break;
				}
			}
		}

		private int CheckDuplicateIndexes(string[] originalFields, TermbaseDefinition.Index index, Builder builder)
		{
			int term_count = 1;
			for (int field_i = 0; field_i < originalFields.Length; field_i++)
			{
				if (index.Label + " #" + term_count.ToString() == originalFields[field_i])
				{
					TermbaseDefinition.Index tempIndex = new TermbaseDefinition.Index(index);
					tempIndex.Label = index.Label + " #" + term_count.ToString();
					builder.Indexes.Add(tempIndex);
					term_count++;
				} 			
			}
			//returns what you'd want the next count to be
			return term_count;
		}

		/// <summary>
		/// Recursive: each child of "fields" reuses the target field with the same label, or adds a
		/// copy of the builder's descriptive field at integer position tag. It then fills that
		/// field's own nested fields the same way.
		/// </summary>
		private void AddFieldsToCollection(DataHelper dataHelper, DescriptiveFields target, Builder builder)
		{
			DataHelper dhFields;
			dataHelper.GetProperty("fields", out dhFields);
			
			foreach (string fieldName in dhFields)
			{
				DataHelper dhField;
				dhFields.GetProperty(fieldName, out dhField);

                string label;
                dhField.GetProperty("label", out label);
                int tag;
                dhField.GetProperty("tag", out tag);
                TermbaseDefinition.DescriptiveField field = target[label];

                if (field == null)
				{
					field = new TermbaseDefinition.DescriptiveField(builder.DescriptiveFields[tag]);
					target.Add(field);
				}

				if (field.Fields == null)
					field.Fields = new DescriptiveFields();
					
				AddFieldsToCollection(dhField, field.Fields, builder);
			}
		}

		private void LoadFields(DataHelper dataHelper)
		{
			DataHelper dhFields;
			dataHelper.GetProperty("fields", out dhFields);

			int fieldNo = 0;
			Fields.Clear();
			foreach (string fieldName in dhFields)
			{
				DataHelper dhField;
				dhFields.GetProperty(fieldName, out dhField);

				object item;
				// The "field" prefix written by SaveFields marks a descriptive field; any other
				// name loads as an Index. Keys are renumbered from 0 in read order.
				if (fieldName.StartsWith("field"))
				{
					TermbaseDefinition.DescriptiveField field = new TermbaseDefinition.DescriptiveField();
					field.Load(dhField);
					item = field;
				}
				else
				{
					TermbaseDefinition.Index index = new TermbaseDefinition.Index();
					index.Load(dhField);
					item = index;
				}

				Fields.Add(fieldNo++, item);
			}
		}

		private void SaveFields(DataHelper dataHelper)
		{
			DataHelper dhFields = new DataHelper();
			
			int fieldNo = 0;
			foreach (object o in Fields.Values)
			{
				DataHelper dhField = new DataHelper();
				if (o.GetType() == typeof(Garletor.MultiTerm.Convert.Builders.TermbaseDefinition.DescriptiveField)) // do not use the built in O RTTI since it doesn't get overridden for us
				{
					TermbaseDefinition.DescriptiveField field = (TermbaseDefinition.DescriptiveField)o;
					field.Save(dhField);
					// Names carry the type and position, e.g. an index then a field save as
					// "index0" and "field1", which LoadFields relies on.
					dhFields.SetProperty("field" + fieldNo.ToString(), dhField);
				}
				else
				{
					TermbaseDefinition.Index index = (TermbaseDefinition.Index)o;
					index.Save(dhField);
					dhFields.SetProperty("index" + fieldNo.ToString(), dhField);
				}
				fieldNo++;
			}
			dataHelper.SetProperty("fields", dhFields);
		}
	}
}
