/*
 * Metadata, marked by the attribute, that describes the auto-suggest settings category. It gives a
 * fixed Id, an empty parent id, and a place between the editor category and the filter category
 * through InsertAfter and InsertBefore. Name, Description and Icon are settable and start from
 * resource values. It also names AutoSuggestSettingsPage as the category type and marks the
 * category as root.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	[SettingsPageCategoryMetadata]
	class AutoSuggestSettingsPageInfo : ISettingsPageCategoryMetadata
	{
	    public AutoSuggestSettingsPageInfo()
		{
		}

		public string Id
		{
			get { return "Editor_Intellisense_SettingsPage"; }
		}

		public string ParentSettingsPageCategoryId
		{
			get { return string.Empty; }
		}

		public string Name
		{
			get; set;
		} = StringResources.AutoSuggest_SettingsPageCategory;

		public string Description
		{
			get; set;
		} = StringResources.AutoSuggest_SettingsPageCategory_Description;
	    
	    public string HelpTopic
		{
			get { return string.Empty; }
		}

		public Icon Icon
		{
			get; set;
		} = ImageResources.AutoSuggest_Icon;
	    
	    /// <summary>
	    /// Both placement values are category ids in the same form as Id, not display names.
	    /// </summary>
	    public string InsertBefore
		{
			get { return "FilterAdministratorSettingsCategory"; }
		}

		public string InsertAfter
		{
			get { return "Editor_SettingsPageCategory"; }
		}
        
        public Type SettingsPageCategoryType
        {
		    get
		    {
		        return typeof(Intellisense.AutoSuggestSettingsPage);
		    }
        }
	    
	    public bool IsRoot
		{
            get
            {
                return true;
            }
		}
	}
}
