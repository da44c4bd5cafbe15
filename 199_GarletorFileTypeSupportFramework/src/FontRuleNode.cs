using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
	/// <summary>
	/// Represents a Font Mapping Rule within the treeview
	/// </summary>
	public class FontRuleNode : TreeNode
	{
		#region Fields and Constructor

		private string _targetFont;
		private List<string> _sourceFonts;

		/// <summary>
		/// Converts a Font Mapping Rule to a TreeView Node
		/// </summary>
		/// <param name="fontRule"></param>
		public FontRuleNode(FontMappingRule fontRule)
		{
			LanguageCultureName = fontRule.LanguageCultureName;
			Lcid = fontRule.Lcid;
			// With no source fonts the list stays null until the first AddSourceFont call.
			if (fontRule.Font != null)
			{
				foreach (var item in fontRule.Font)
				{
					// AddSourceFont skips duplicates, so a font repeated in the rule shows only
					// once in the tree.
					AddSourceFont(item);
				}
			}
			TargetFont = fontRule.ApplyFont;
		}
		
		#endregion

		/// <summary>
		/// Gets or sets the UiCulture this rule applies to
		/// </summary>
		public string LanguageCultureName { get; set; }

		/// <summary>
		/// Gets or sets the culture this rule applies to
		/// </summary>
		public string Lcid { get; set; }

		/// <summary>
		/// Gets or sets the list of fonts that are affected by this rule
		/// </summary>
		public List<string> SourceFonts
		{
			get
			{
				return _sourceFonts;
			}
			set
			{
				_sourceFonts = value;
				// A null list leaves the existing child nodes as they are. Any other list rebuilds
				// them, one child per entry, including duplicates.
				if (_sourceFonts != null)
				{
					Nodes.Clear();
					foreach (string font in _sourceFonts)
					{
						Nodes.Add(font);
					}
				}
			}
		}

		/// <summary>
		/// Adds a font to the affected font list
		/// </summary>
		/// <param name="fontName"></param>
		public void AddSourceFont(string fontName)
		{
			if (_sourceFonts == null)
			{
				_sourceFonts = new List<string>();
			}
			if (!_sourceFonts.Contains(fontName))
			{
				_sourceFonts.Add(fontName);
				Nodes.Add(fontName);
			}
		}

		/// <summary>
		/// Removes a font from the affected font list
		/// </summary>
		/// <param name="fontName"></param>
		public void RemoveSourceFont(string fontName)
		{
			_sourceFonts.Remove(fontName);
			TreeNode temp = null;
			foreach (TreeNode node in Nodes)
			{
				// Only the first child whose text matches is removed.
				if (node.Text == fontName)
				{
					temp = node;
					break;
				}
			}
			if (temp != null)
			{
				Nodes.Remove(temp);
			}
		}

		/// <summary>
		/// The substitution font to be applied
		/// </summary>
		public string TargetFont
		{
			get
			{
				return _targetFont;
			}
			set
			{
				// The node label always shows the replacement font, with its source fonts as
				// children.
				_targetFont = value;
				Text = _targetFont;
			}
		}
	}
}
