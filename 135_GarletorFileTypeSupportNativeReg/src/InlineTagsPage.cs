/*
 * Provides the inline-tag settings page and a list-view row that displays one InlineRule. The page
 * resets or refreshes its settings through the base class, then redraws InlineTagsControl. Each
 * row keeps its rule and four display values. Each value is written into a fixed sub-item column:
 * opening pattern, closing pattern, localized tag type and translatable flag.
 */
using System;
using System.Windows.Forms;

using Garletor.Core.Settings;
using Garletor.Core.Globalization;

using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;
using Garletor.FileTypeSupport.Native.RegEx.WinUI;


namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
    [FileTypeSettingsPage(
        Id = "Regex_InlineTags"
        , Name= "InlineTags_Name"
        , Description = "InlineTags_Description"
        , HelpTopic="RegEx_Inline_Patterns"
        )]
    public class InlineTagsPage : AbstractFileTypeSettingsPage <InlineTagsControl, InlineTagsSettings >
	{
		public override void ResetToDefaults() 
		{
			base.ResetToDefaults ();
			// This runs after the base reset so that the control shows the defaults instead of the
			// old values.
			Control.UpdateControl ();
		}
		public override void Refresh()
		{
			base.Refresh();
			//must reiterate this since Control.Settings is rebinded from the new Settings object
			Control.UpdateControl();
		}
   }
	
	public class InlineRuleListItem : ListViewItem
	{
		private string _OpeningPattern ;
		private string _ClosingPattern ;
		private string _TagType ;
		private InlineRule _InlineRule ;
		private bool _IsContentTranslatable ;

		/// <summary>
		/// Setting the rule copies its fields into all four columns, so the value must not be null.
		/// </summary>
		public InlineRule EmbeddInlineRule
		{ 
		get 
			{ return _InlineRule; } 

		set	
			{ 
				_InlineRule = value;	
				OpeningPattern =  value.OpeningDef;
				ClosingPattern =  value.ClosingDef;
				TagType =  GetTagTypeString(value.TagType);
				IsContentTranslatable =  value.IsContentTranslatable;
			} 
		}

		/// <summary>
		/// Maps the rule's tag type to a localized label; any value other than Placeholder or Pair
		/// throws.
		/// </summary>
		private string GetTagTypeString(InlineRule.TagTypeOption tagType) {
			switch (tagType) {

				case InlineRule.TagTypeOption.Placeholder: return StringResources.TagTypePlaceholder;
				case InlineRule.TagTypeOption.Pair: return StringResources.TagTypePair;
				default:
					throw new Exception("Invalid Tag Type");
			}
		}
				
		public InlineRuleListItem (InlineRule rule)
		{
			// Adds blank sub-items so that indices 0 through 3 exist before the property setters
			// below write to them.
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			SubItems.Add("");
			EmbeddInlineRule = rule;
			OpeningPattern =  rule.OpeningDef;
			ClosingPattern =  rule.ClosingDef;
			TagType =  GetTagTypeString(rule.TagType);
			IsContentTranslatable =  rule.IsContentTranslatable;
		}

		/// <summary>
		/// Each property stores its value and mirrors it into its own column: 0 opening, 1 closing,
		/// 2 tag type, 3 translatable.
		/// </summary>
		public string OpeningPattern
		{ 
			get 
			{ return _OpeningPattern; } 

			set	
			{ 
				_OpeningPattern = value;	
				SubItems[0].Text = _OpeningPattern;
			} 
		}	

		public string ClosingPattern
		{ 
			get 
			{ return _ClosingPattern; } 

			set	
			{ 
				_ClosingPattern = value;	
				SubItems[1].Text = _ClosingPattern;
			} 
		}	

		public string TagType
		{ 
			get 
			{ return _TagType; } 

			set	
			{ 
				_TagType = value;	
				SubItems[2].Text = _TagType;
			} 
		}	

		public bool IsContentTranslatable
		{ 
			get 
			{ return _IsContentTranslatable; } 

			set	
			{ 
				_IsContentTranslatable = value;	
				SubItems[3].Text = _IsContentTranslatable.ToLocalizedString();
			} 
		}							
	}
}
