/*
 * Holds one descriptive field: its label and renamed label, type, level, locale, mandatory and
 * multiple flags, picklist values, value and nested subfields. Instances can be deep-copied and
 * persisted to a DataHelper. The builders read RenamedLabel, Value, Type, PicklistValues and
 * Fields when they write entries and definitions.
 */
using System;
using System.Collections;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
	public class DescriptiveField
	{
		/// <summary>
		/// Holds picklist entries as strings; Save enumerates them as string and CreatePicklist
		/// casts them to string.
		/// </summary>
		private ArrayList picklistValues;
        private bool isMultiple;
        private bool isMandatory;
		private string label;
		private string renamedLabel;
		private FieldTypes type;
		private Level level;
        private string locale;
        private DescriptiveFields fields;
        private string fieldValue;

		public DescriptiveField()
		{
			// Empty labels plus the defaults set by Init.
			label = "";
			renamedLabel = "";
			Init();
		}
		public DescriptiveField(string label)
		{
			this.label = label;
			this.renamedLabel = label;
			Init();
		}
		/// <summary>
		/// Deep copy: subfields are copied recursively and the picklist gets a new list holding the
		/// same strings; field.Fields and field.picklistValues must not be null.
		/// </summary>
		public DescriptiveField(DescriptiveField field)
		{
			label = field.label;
			renamedLabel = field.renamedLabel;
			level = field.level;
			type = field.type;
			fieldValue = field.fieldValue;
            isMandatory = field.isMandatory;
            isMultiple = field.isMultiple;
            locale = field.locale;
            fields = new DescriptiveFields();
            for (int i = 0; i < field.Fields.Count; i++)
            {
                fields.Add(new DescriptiveField(field.Fields[i]));
            }
			picklistValues = new ArrayList(field.picklistValues);
		}

		public void Save(DataHelper dataHelper)
		{
			dataHelper.SetProperty("label", label);
			dataHelper.SetProperty("renamedLabel", renamedLabel);
			// Enums are saved as their integer text and flags as bool text, e.g. "True"; Value and
			// subfields are not saved.
			dataHelper.SetProperty("level", ((int)level).ToString());
			dataHelper.SetProperty("type", ((int)type).ToString());
            dataHelper.SetProperty("isMandatory", isMandatory.ToString());
            dataHelper.SetProperty("isMultiple", isMultiple.ToString());
            dataHelper.SetProperty("locale", locale);
			// Picklist values are saved only for picklist fields that have at least one, under
			// null keys in a nested DataHelper.
			if (FieldTypes.Picklist == Type && picklistValues.Count > 0)
			{
				DataHelper picklistDataHelper = new DataHelper();
				foreach (string value in picklistValues)
				{
					picklistDataHelper.SetProperty(null, value);
				}
				dataHelper.SetProperty("picklistValues", picklistDataHelper);				
			}
		}

		public void Load(DataHelper dataHelper)
		{
			dataHelper.GetProperty("label", out label);
			dataHelper.GetProperty("renamedLabel", out renamedLabel);
			int levelValue;
			dataHelper.GetProperty("level", out levelValue);
			// Integer values are cast straight back to the enums, with no range check.
			level = (Level)levelValue;
			int typeValue;
			dataHelper.GetProperty("type", out typeValue);
			type = (FieldTypes)typeValue;
            dataHelper.GetProperty("isMandatory", out isMandatory);
            dataHelper.GetProperty("isMultiple", out isMultiple);
            dataHelper.GetProperty("locale", out locale);
			
            // Loaded picklist values are appended to the current list, which is not cleared first.
            if (FieldTypes.Picklist == Type)
			{
				DataHelper picklistDataHelper;
				dataHelper.GetProperty("picklistValues", out picklistDataHelper);
                if (picklistDataHelper != null)
                {
                    foreach (string picklistDataHelperkey in picklistDataHelper)
                    {
                        string picklistvalue;
                        picklistDataHelper.GetProperty(picklistDataHelperkey, out picklistvalue);
                        picklistValues.Add(picklistvalue);
                    }
                }
			}
		}

		public string Label
		{
			get { return label; }
			// Setting Label also resets RenamedLabel to the same text, so a renamed label must be
			// set afterwards.
			set 
			{
				label = value;
				renamedLabel = value;
			}
		}
		public string RenamedLabel
		{
			get { return renamedLabel; }
			set { renamedLabel = value; }
		}
		public DescriptiveFields Fields
		{
			get { return fields; }
			set { fields = value; }
		}
		public ArrayList PicklistValues
		{
			get { return picklistValues; }
			set { picklistValues = value; }
		}

        public bool IsMandatory { get => this.isMandatory; set => this.isMandatory = value; }

        public bool IsMultiple { get => this.isMultiple; set => this.isMultiple = value; }

        public FieldTypes Type { get => this.type; set => this.type = value; }

        public Level Level { get => this.level; set => this.level = value; }

        public string Locale { get => this.locale; set => this.locale = value; }

        public string Value { get => this.fieldValue; set => this.fieldValue = value; }

        private void Init()
		{
			level = Level.Entry;
			type = FieldTypes.Text;
			fieldValue = "";
            isMandatory = false;
            // New fields default to Entry level, Text type, empty value, optional and repeatable,
            // with an empty locale, picklist and subfield list.
            isMultiple = true;            
			picklistValues = new ArrayList();
            fields = new DescriptiveFields();
            locale = "";
        }
	}
}
