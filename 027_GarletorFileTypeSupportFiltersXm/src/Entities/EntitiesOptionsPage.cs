using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Entities
{
	[FileTypeSettingsPage(Id = "Xml_2_EntitySettings",
		Name = "Xml_2_EntitySettings_Name",
		Description = "Xml_2_XmlEntitySettings_Description",
		HelpTopic = "Entity_conversion_entity_sets")]
	public class EntitiesOptionsPage : AbstractFileTypeSettingsPage<EntitiesOptionsControl, UniqueEntitySettings>
	{
		public override object GetControl()
		{
			// The first call lets the base create the control; later calls return the same
			// instance.
			if (Control == null)
			{
				return base.GetControl() as EntitiesOptionsControl;
			}
			else
			{
				return Control;
			}
		}

        public override void ResetToDefaults()
		{
			base.ResetToDefaults();
            // The base resets the settings object only, so the UI is reloaded afterwards to show
            // the defaults.
            Control.UpdateUI();
		}


		/// <summary>
		/// Update the settings object
		/// </summary>
		public override void Save()
		{
			// Copy the edits from the UI into the settings object first, so base.Save persists the
			// current values.
			Control.UpdateSettings();
			base.Save();
		}

	    public override void Refresh()
	    {
	        base.Refresh();
	        Control.UpdateUI();
	    }
	}

	/// <summary>
	/// This class represents one entry in the general mapping list: either a mapping to
	/// a unicode entity or String entity definition.
	/// </summary>
	internal class EntityMappingListViewItem : ListViewItem
	{
		private char _Char = (char)0;
		private string _Name = "";

		public EntityMappingListViewItem(string name, char unicodeChar, bool isActive)
		{
			_Name = name;
			_Char = unicodeChar;

			Text = name;

			// Columns: SubItems[0] is the item Text (name), [1] the character, [2] its decimal
			// UTF-16 code. For example, 'A' shows "A" and "65".
			SubItems.Add(unicodeChar.ToString());
			int iVal = _Char;
			SubItems.Add(iVal.ToString());
		}

		/// <summary>
		/// The name for the entity/string
		/// </summary>
		public string EntityName
		{
			get { return _Name; }
			set
			{
				_Name = value;
				SubItems[0].Text = value;
			}
		}

		/// <summary>
		/// The unicode char value to which the entity name should be resolved
		/// </summary>
		public char UnicodeChar
		{
			get { return _Char; }
			set
			{
				_Char = value;
				// The setter keeps both the character and code columns in step with _Char.
				int iVal = value;
				SubItems[1].Text = value.ToString();
				SubItems[2].Text = iVal.ToString();
			}
		}
	}

	/// <summary>
	/// This class represents an entry in the entity set list.
	/// </summary>
	internal class EntitySetListViewItem : ListViewItem
	{
		private string _EntitySetId = "";
		private string _EntitySetName = "";

		public EntitySetListViewItem(string setId, string setDisplayName)
		{
			_EntitySetId = setId;
			_EntitySetName = setDisplayName;

			Text = setDisplayName;
		}

		public string EntitySetId
		{
			get { return _EntitySetId; }
		}

		public string EntitySetDisplayName
		{
			get { return _EntitySetName; }
		}
	}
}
