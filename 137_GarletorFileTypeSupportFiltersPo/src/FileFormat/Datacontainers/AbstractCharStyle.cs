/*
 * Base for character formatting styles: it decides how a new run's character formatting relates to
 * the document's stack of open character styles and produces the end tags for the ones it does not
 * nest in. MergeAndCreateCFTags scans the document's character style hierarchy from its last entry
 * back to its first. At each entry, IsItANestedStyle tries to merge that entry's values into this
 * style. The first success fixes the match index, and every entry after it is removed, with its
 * end tag properties handed to the parent item. A lazily built static map supplies the on, off and
 * paired values used when two styles disagree on a value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers
{
	internal abstract class AbstractCharStyle : AbstractFormatingStyle
    {
		/// <summary>
		/// Tags of character styles may be hidden unless a subclass or caller sets CanHideTheTag to
		/// false.
		/// </summary>
		protected AbstractCharStyle()
        {
            CanHideTheTag = true;
        }

        #region getters/setters
		public string DisplayName { get; set; }

        /// <summary>
        /// we need the previous style to retrieve the end tag properties for CF
        /// </summary>
        protected AbstractCharStyle _PreviousCharStyle;

	    public bool CanHideTheTag { get; set; }

	    /// <summary>
	    /// Compared in IsEqual, where a null or empty value on both sides counts as a match.
	    /// </summary>
	    public string PropertyNode { get; set; }
	    #endregion

        #region Style resolution and CF Tags
        /// <summary>
        /// Finds the innermost style in the document's character style hierarchy that this style nests in
        /// and creates the end tag properties for all styles after it.
        /// </summary>
        /// <param name="root">Document.</param>
        /// <param name="parent">Item that receives the end tag properties.</param>
        public virtual void MergeAndCreateCFTags(IVisitable root, AbstractItem parent)
        {
            // root must be the presentation collection; any other visitable leaves document null,
            // and the next call then throws.
            AbstractPresentationCollection document = (root as AbstractPresentationCollection);

            var charList = document.GetCharacterStyleHierarchy();

            // The index is the last position whose style this one could absorb, or -1 when none
            // could. A successful probe also changes this style's FormattingStyle, DisplayName and
            // previous-style reference.
            int matchIndex = RemoveCommonStylesAndGetMatchIndex(charList);


			// Nothing is closed when the hierarchy is empty or its last entry matched. Example:
			// with three styles and a match at index 0, entries 2 and 1 are closed; with no match
			// (-1), all three are.
			if(charList.Count > 0 && matchIndex != charList.Count - 1)
            {
                parent.EndCFTagProperties = GetEndCFTagProperties(matchIndex, document);
                
            }
        }

        private int RemoveCommonStylesAndGetMatchIndex(IList<AbstractCharStyle> charList)
        {  
            // Walks backward so the match nearest the end wins, and stops there, so earlier
            // entries are never probed or merged.
            for (int i = charList.Count - 1; i >= 0 ; i--)
            {
                if(IsItANestedStyle(charList[i]))
                {
                     return i;
                }
   
            }
            return -1;

        }
        

        /// <summary>
        /// Gets the end tag properties for this character style and all styles
        /// after this for this item
        /// </summary>
        /// <returns>The end tag properties.</returns>
        /// <param name="startIndx">Start Index.</param>
        /// <param name="document">Document.</param>
        public static List<FrameworkProperties> GetEndCFTagProperties(int startIndx, AbstractPresentationCollection document)
        {
            var charList = new List<FrameworkProperties>();

            List<AbstractCharStyle> charStList = document.GetCharacterStyleHierarchy();
            // Runs from the last entry down to startIndx + 1, taking each entry's end tag and then
            // removing the last hierarchy entry. Example: four entries and startIndx 1 give end
            // tags for entries 3 then 2.
            for (int i = charStList.Count - 1; i > startIndx; i--)
            {
                charList.Add(charStList[i].GetEndTagProperties());
                document.RemoveLastStyleInCharacterStyleHierarchy();
            }
            return charList;
        }

        /// <summary>
        /// Gets the nested styles.
        /// </summary>
        /// <returns>The nested styles.</returns>
        /// <param name="currentStyleValue">Current style value.</param>
        /// <param name="previousStyleValue">Previous style value.</param>
        private static string GetNestedStyles(string currentStyleValue, string previousStyleValue)
        {
            Hashtable map = GetFormattingCharStyleMap();

            // The retry in lower case only helps lower-case keys; SmallCaps is found only on an
            // exact match. An unknown value yields an empty string, which IsItANestedStyle treats
            // as a failed merge.
            if(!map.ContainsKey(previousStyleValue))
            {
                previousStyleValue = previousStyleValue.ToLowerInvariant();
                if (!map.ContainsKey(previousStyleValue))
                    return string.Empty;    
            }
                

            var charStyleMap = (CharStyleMap)map[previousStyleValue];
            // A current value equal to the entry's combined value maps to its second value. One
            // equal to the off value is returned as is: previous "bold" with current "false" gives
            // "false".
            if (charStyleMap.FileFormatCombinedStyleAttribValue.Equals(currentStyleValue))
            {
                return charStyleMap.FileFormatSecondStyleAttribValue;
            }
            else if (charStyleMap.OffFileFormatDefaultAttribValue.Equals(currentStyleValue))
            {
                return charStyleMap.OffFileFormatDefaultAttribValue;
            }
            
           return string.Empty;
        }

        /// <summary>
        /// Finds the common associated nested styles.
        /// </summary>
        /// <param name="charStyle">Character style.</param>
        protected virtual bool IsItANestedStyle(AbstractCharStyle charStyle)
        {
            if(charStyle == null)
            {
                return false;
            }


            // Changes are staged on a copy, so a failed merge leaves FormattingStyle untouched.
            var tempHashtable = new Hashtable(FormattingStyle);
            if (charStyle.Styles == null || Styles == null)
            {
                return false;
            }

            // Every key of the other style must exist here. Keys with the same Value are dropped
            // from the staged map, and differing ones are replaced by their nested value; if there
            // is none, the merge fails.
            foreach (var kvp in charStyle.Styles)
            {
                if (!Styles.ContainsKey(kvp.Key))
                {
                    return false;
                }

                if (!Styles[kvp.Key].GetAttributeValueByName("Value").Equals(kvp.Value.GetAttributeValueByName("Value")))
                {
                    var nestedStylesVal = GetNestedStyles(Styles[kvp.Key].GetAttributeValueByName("Value"), kvp.Value.GetAttributeValueByName("Value"));

                    if(string.IsNullOrEmpty(nestedStylesVal))
                    {
                        return false;
                    }
                    tempHashtable[kvp.Key] = nestedStylesVal;

                }
                else
                {
                    tempHashtable.Remove(kvp.Key);
                }

            }
          
            // Custom properties are checked only after all keys pass, and still before anything is
            // committed.
            if(!IsCustomPropertiesEqual(charStyle))
            {
                return false;
            }

            // we only copy the merged hashtable if merging is complete
            FormattingStyle = tempHashtable;
            // Only a fully successful merge commits the staged map and takes over the other
            // style's display name and reference.
            DisplayName = charStyle.DisplayName;

            _PreviousCharStyle = charStyle;

            return true;
            
        }

        /// <summary>
        /// Hook for subclasses to veto a merge on properties outside Styles; the base version
        /// accepts every style.
        /// </summary>
        protected virtual bool IsCustomPropertiesEqual(AbstractCharStyle charStyle)
        {
            return true;
        }

	    private static Hashtable _FormatCharStyleMap;

		/// <summary>
		/// Built on the first call and reused afterwards. Keys are style names, and each entry
		/// holds the attribute name, the on value, the paired second value, the combined value and
		/// the off value.
		/// </summary>
		public static Hashtable GetFormattingCharStyleMap()
        {
            if (_FormatCharStyleMap != null)
                return _FormatCharStyleMap;
            _FormatCharStyleMap = new Hashtable();
            _FormatCharStyleMap.Add("bold", GetCharStyleMap("bold", false, "bold", "true", string.Empty, string.Empty, "false"));
            _FormatCharStyleMap.Add("italic", GetCharStyleMap("italic", true, "italic", "true", string.Empty, string.Empty, "false"));
            _FormatCharStyleMap.Add("underline", GetCharStyleMap("underline", false, "underline", "true", string.Empty, string.Empty, "false"));
            // Superscript and subscript share the position attribute and name each other as second
            // value, with Normal as their off value.
            _FormatCharStyleMap.Add("superscript", GetCharStyleMap("superscript", true, "position", "superscript", "subscript", string.Empty, "Normal"));
            _FormatCharStyleMap.Add("subscript", GetCharStyleMap("subscript", true, "position", "subscript", "superscript", string.Empty, "Normal"));
            _FormatCharStyleMap.Add("SmallCaps", GetCharStyleMap("SmallCaps", false, "SmallCaps", "true", string.Empty, string.Empty, "false"));
            _FormatCharStyleMap.Add("strikethrogh", GetCharStyleMap("strikethrogh", false, "strikethrough", "true", string.Empty, string.Empty, "false"));
            return _FormatCharStyleMap;
        }


        private static CharStyleMap GetCharStyleMap(string styleName, bool isCombinedStyle, string fileFormatAttribName,
            string onFileFormatDefaultAttribValue,
            string fileFormatSecondStyleAttribValue, string fileFormatCombinedStyleAttribValue,
            string offFileFormatDefaultAttribValue)
        {
            

            var charStyleMap = new CharStyleMap
            {
                StyleName = styleName,
                IsCombinedStyle = isCombinedStyle,
                FileFormatAttribName = fileFormatAttribName, 
                OnFileFormatDefaultAttribValue = onFileFormatDefaultAttribValue, 
                FileFormatSecondStyleAttribValue = fileFormatSecondStyleAttribValue,
                FileFormatCombinedStyleAttribValue = fileFormatCombinedStyleAttribValue, 
                OffFileFormatDefaultAttribValue = offFileFormatDefaultAttribValue
            };

            return charStyleMap;
        }

        #endregion

        #region abstract interface definitions
		public override Hashtable GetStyles()
        {
            return FormattingStyle;
        }
        #endregion
        
        /// <summary>
        /// Both resolution paths reduce to merging the parent style into this one.
        /// </summary>
        public override void ResolveStyle(AbstractFormatingStyle parentStyle)
        {
            Merge(parentStyle);
        }

	    public override void ProcessStyles(AbstractFormatingStyle parentStyle, IDictionary<string, AbstractResource> styleCollection)
	    {
			Merge(parentStyle);
	    }

        public override bool IsEqual(AbstractFormatingStyle style)
        {
            var parentIsEqual = base.IsEqual(style);
            if (!parentIsEqual)
                return false;

            var abCharStyle = (AbstractCharStyle) style;

            // The two checks make the PropertyNode comparison symmetric. It passes when both sides
            // are null or empty or hold the same string, and fails when only one side is set, such
            // as "a" against null.
            if (!string.IsNullOrEmpty(PropertyNode) && !(PropertyNode.Equals(abCharStyle.PropertyNode)))
                return false;

            if (!string.IsNullOrEmpty(abCharStyle.PropertyNode) && !(abCharStyle.PropertyNode.Equals(PropertyNode)))
                return false;

            return true;

        }
    }
}
