/*
 * Describes one history item, a creation or modification date or user, with a label, renamed
 * label, type and text content. CreateHistory in the entry builder looks these up by type and
 * writes their Content.
 */
using System;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
	public class HistoryField
	{	
		private string content;
		private string label;
		private string renamedLabel;
		private HistoryFieldTypes type;

		public HistoryField()
		{
			label = "";
			renamedLabel = "";
			// Defaults to CreationDate; Content starts null.
			type = HistoryFieldTypes.CreationDate;
		}
		/// <summary>
		/// Copies labels and type only, so the copy's Content is null.
		/// </summary>
		public HistoryField(HistoryField field)
		{
			label = field.label;
			renamedLabel = field.renamedLabel;
			type = field.type;
		}
		public HistoryField(string label, HistoryFieldTypes type)
		{
			this.label = label;
			this.renamedLabel = label;
			this.type = type;
		}

		public void Save(DataHelper dataHelper)
		{
			dataHelper.SetProperty("label", label);
			dataHelper.SetProperty("renamedLabel", renamedLabel);
			// Content is neither saved nor loaded, only the labels and the type as integer text.
			dataHelper.SetProperty("type", ((int)type).ToString());
		}

		public void Load(DataHelper dataHelper)
		{
			dataHelper.GetProperty("label", out label);
			dataHelper.GetProperty("renamedLabel", out renamedLabel);
			int typeValue;
			dataHelper.GetProperty("type", out typeValue);
			type = (HistoryFieldTypes)typeValue;
		}

        public void SetTypeFromString(string type)
        {
            // Maps the short codes to types, e.g. "ChD" gives ModificationDate; any other code
            // leaves the type as it was.
            switch(type)
            {
                case "CrU":
                    this.type = HistoryFieldTypes.CreationUser;
                    break;
                case "CrD":                    
                    this.type = HistoryFieldTypes.CreationDate;
                    break;
                case "ChU":
                    this.type = HistoryFieldTypes.ModificationUser;
                    break;
                case "ChD":
                    this.type = HistoryFieldTypes.ModificationDate;
                    break;
            }
        }

        public string Content { get => this.content; set => this.content = value; }

        public string Label
		{
			get { return label; }
			// Setting Label also sets RenamedLabel.
			set 
			{
				label = value;
				renamedLabel = value;
			}
		}
		public string RenamedLabel
		{
			get { return renamedLabel;}
			set { renamedLabel = value; }
		}

        public HistoryFieldTypes Type { get => this.type; set => this.type = value; }
    }
}
