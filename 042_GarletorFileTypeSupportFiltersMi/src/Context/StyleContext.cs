using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Holds the style formatting properties for the Style markup
    /// </summary>
    internal class StyleContext
    {
        /// <summary>
        /// Styles keyed by StyleId. A later definition with the same id replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, StyleContent> _styles;
        /// <summary>
        /// The style currently being parsed. Every forwarding property below reads or writes this
        /// object.
        /// </summary>
        private StyleContent _currentStyleContent;
        private readonly RunPropertiesDefaultStyle _runPropertiesDefaultStyle;
        /// <summary>
        /// Maps a child StyleId to its parent StyleId. The map is used up by
        /// ApplyInheritanceRelationships.
        /// </summary>
        private readonly Dictionary<string, string> _parentStyleRelationships;

        public bool IsInsideRunProperties { get; set; }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual string StyleId
        {
            get
            {
                return _currentStyleContent.StyleId;
            }
            set
            {
                _currentStyleContent.StyleId = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual string StyleName
        {
            get
            {
                return _currentStyleContent.StyleName;
            }
            set
            {
                _currentStyleContent.StyleName = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual StyleType StyleType
        {
            get
            {
                return _currentStyleContent.Type;
            }
            set
            {
                _currentStyleContent.Type = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual bool IsDefaultStyle
        {
            get
            {
                return _currentStyleContent.IsDefault;
            }
            set
            {
                _currentStyleContent.IsDefault = value;
            }
        }



        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual bool HiddenElementIsTrue
        {
            get
            {
                return _currentStyleContent.HiddenElementIsTrue;
            }
            set
            {
                _currentStyleContent.HiddenElementIsTrue = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual bool HiddenElementExists
        {
            get
            {
                return _currentStyleContent.HiddenElementExists;
            }
            set
            {
                _currentStyleContent.HiddenElementExists = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual bool IsListItem
        {
            get
            {
                return _currentStyleContent.IsListItem;
            }
            set
            {
                _currentStyleContent.IsListItem = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual IFormattingGroup FormattingGroup
        {
            get
            {
                return _currentStyleContent.Formatting;
            }
            set
            {
                _currentStyleContent.Formatting = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual string NumberingId
        {
            get
            {
                return _currentStyleContent.NumId;
            }
            set
            {
                _currentStyleContent.NumId = value;
            }
        }

        /// <summary>
        /// This property is marked as virtual for the unit tests
        /// </summary>
        public virtual string IndentationLevel
        {
            get
            {
                return _currentStyleContent.IndentationLevel;
            }
            set
            {
                _currentStyleContent.IndentationLevel = value;
            }
        }

        public StyleContext()
        {
            _runPropertiesDefaultStyle = new RunPropertiesDefaultStyle();
            _styles = new Dictionary<string, StyleContent>();
            IsInsideRunProperties = false;
            _currentStyleContent = new StyleContent();
            _parentStyleRelationships = new Dictionary<string, string>();
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual int StyleFormattingItemsCount(string key)
        {
            // Null or unknown keys give 0 instead of throwing.
            if (!StyleDictionaryContainsKey(key))
            {
                return 0;
            }
            return _styles[key].Formatting.Count;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual int StyleItemsCount()
        {
            return _styles.Count;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual bool StyleDictionaryContainsKey(string key)
        {
            // The null check is needed because Dictionary.ContainsKey throws on a null key.
            return key!=null && _styles.ContainsKey(key);
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual IFormattingGroup GetStyleFormatting(string key)
        {
            var styleContent = GetStyleContent(key);
            return styleContent == null ? null : styleContent.Formatting;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual bool StyleContainsHiddenPropertyWithTrueValue(string key)
        {
            var styleContent = GetStyleContent(key);
            return null != styleContent && styleContent.HiddenElementIsTrue;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual bool StyleContainsHiddenProperty(string key)
        {
            var styleContent = GetStyleContent(key);
            return null != styleContent && styleContent.HiddenElementExists;
        }

        public virtual bool StyleContainsNtsPropertyWithTrueValue(string key)
        {
            var styleContent = GetStyleContent(key);
            return null != styleContent && styleContent.NtsElementIsTrue;
        }

        public virtual bool StyleContainsNtsProperty(string key)
        {
            var styleContent = GetStyleContent(key);
            return null != styleContent && styleContent.NtsElementExists;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual string GetStyleName(string key)
        {
            var styleContent = GetStyleContent(key);
            // An unknown style gives an empty name, not null.
            return styleContent == null ? string.Empty : styleContent.StyleName;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual bool StyleContainsNumbering(string key)
        {
            var styleContent = GetStyleContent(key);
            return styleContent != null && styleContent.IsListItem;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual StyleContent GetStyle(string key)
        {
            return GetStyleContent(key);
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual string GetDefaultStyleIdForType(StyleType type)
        {
            // When several styles of a type are marked default, the one enumerated last wins. It
            // returns null when none is a default.
            return _styles.LastOrDefault(s => s.Value.Type == type && s.Value.IsDefault).Key;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual void SaveDefaultRunProperties()
        {
            // This stores a reference to the current formatting group, not a copy. Call it before
            // ResetCurrentStyle, which swaps in a new StyleContent.
            _runPropertiesDefaultStyle.Formatting = FormattingGroup;
            _runPropertiesDefaultStyle.HiddenElementIsTrue = HiddenElementIsTrue;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual IFormattingGroup GetDefaultRunPropertiesFormatting()
        {
            return _runPropertiesDefaultStyle.Formatting;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual bool DefaultRunPropertiesContainsHiddenPropertyWithTrueValue()
        {
            return _runPropertiesDefaultStyle.HiddenElementIsTrue;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual void ResetCurrentStyle()
        {
            _currentStyleContent = new StyleContent();
            // The empty id keeps the dictionary key non-null if the style is added before an id is
            // read. Dictionary.Add would throw on null.
            StyleId = string.Empty;
        }

        /// <summary>
        /// This method is marked as virtual for the unit tests
        /// </summary>
        public virtual void AddCurrentStyleContentToStyles()
        {
            if (_styles.ContainsKey(StyleId))
            {
                _styles[StyleId] = _currentStyleContent;
            }
            else
            {
                _styles.Add(StyleId, _currentStyleContent);
            }
        }

        /// <summary>
        /// Call this after StyleId has been set. Otherwise the relationship is keyed by whatever id
        /// the current style holds.
        /// </summary>
        public void SetParentForCurrentStyle(string parentStyleId)
        {
            // A second call for the same style overwrites the earlier parent.
            _parentStyleRelationships[_currentStyleContent.StyleId] = parentStyleId;
        }

        /// <summary>
        /// Run this only after every style has been added. A parent that is missing at that point
        /// is skipped, and that link is dropped.
        /// </summary>
        public void ApplyInheritanceRelationships()
        {
            foreach (var style in _styles.Values)
            {
                ApplyInheritanceRelationshipsForStyle(style.StyleId);
            }
        }

        private void ApplyInheritanceRelationshipsForStyle(string styleId)
        {
            if (!_parentStyleRelationships.TryGetValue(styleId, out string parentStyleId))
            {
                return;
            }
            // The entry is removed before recursing. Each style therefore inherits once, and a
            // cycle such as A→B→A ends instead of recursing forever.
            _parentStyleRelationships.Remove(styleId);

            if (_styles.TryGetValue(styleId, out StyleContent style) && _styles.TryGetValue(parentStyleId, out StyleContent parentStyle))
            {
                // The parent resolves its own ancestors first. Example: for C→B→A, B takes from A,
                // and then C takes from the already merged B.
                ApplyInheritanceRelationshipsForStyle(parentStyleId);
                style.InheritFromParentStyle(parentStyle);
            }
        }

        private StyleContent GetStyleContent(string key)
        {
            // Null or whitespace keys give null, which protects TryGetValue from a null key.
            if (key.IsNullOrWhiteSpace())
            {
                return null;
            }
            _styles.TryGetValue(key, out StyleContent style);
            return style;
        }
    }
}
