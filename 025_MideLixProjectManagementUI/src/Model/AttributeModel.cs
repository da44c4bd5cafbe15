/*
 * Holds one custom attribute for display. For LinkMultiLine and PopupMultiLine, an instance made
 * through the public constructor splits its comma-separated value into pairs and adds one child
 * per pair to Values, taking the first item as Link and the second as Value. Children and all
 * other types store the raw value in Value.
 */
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.ProjectApi.Settings;
using System.Collections.Generic;
using System.Linq;

namespace MideLix.ProjectManagement.UI.Model
{
    public class AttributeModel : ViewModelBase
    {
        /// <summary>
        /// False only for children built in FormatValue, which stops them from splitting their
        /// value again.
        /// </summary>
        private readonly bool _isParent;
        public AttributeModel(string name, string value, CustomAttributeTypeEnum type)
            : this(name, value, type, true)
        {
        }

        private AttributeModel(string name, string value, CustomAttributeTypeEnum type, bool isParent)
        {
            Name = name;
            Type = type;

            _isParent = isParent;

            // Values must exist before FormatValue runs, because FormatValue adds the children to
            // it.
            Values = new List<AttributeModel>();
            FormatValue(value);
        }

        public string Name
        {
            get => Get(() => Name);
            set => Set(() => Name, value);
        }

        public string Value
        {
            get => Get(() => Value);
            set => Set(() => Value, value);
        }

        public List<AttributeModel> Values
        {
            get => Get(() => Values);
            set => Set(() => Values, value);
        }

        public CustomAttributeTypeEnum Type
        {
            get => Get(() => Type);
            set => Set(() => Type, value);
        }

        /// <summary>
        /// Assigned only on children created in FormatValue; it stays null on every other instance.
        /// </summary>
        public string Link
        {
            get;
            private set;
        }

        public bool IsLinkStyle
        {
            get
            {
                return Type == CustomAttributeTypeEnum.LinkMultiLine || Type == CustomAttributeTypeEnum.PopupMultiLine;
            }
        }

        public bool IsButtonVisible
        {
            get
            {
                return Type == CustomAttributeTypeEnum.Link || Type == CustomAttributeTypeEnum.Action;
            }
        }

        private void FormatValue(string value)
        {
            if (Type == CustomAttributeTypeEnum.LinkMultiLine || Type == CustomAttributeTypeEnum.PopupMultiLine)
            {
                if (_isParent)
                {
                    // Empty entries are dropped, so "a,,x" gives ["a","x"]; a null value throws
                    // here.
                    var splitValue = value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
                    var dictValue = new Dictionary<string, string>();

                    // Items pair up as link then value, and an odd trailing item is skipped: three
                    // items give one pair.
                    for (int i = 0; i + 1 < splitValue.Count; i += 2)
                    {
                        // A repeated link text makes Dictionary.Add throw ArgumentException.
                        dictValue.Add(splitValue[i], splitValue[i + 1]);
                    }

                    foreach (var item in dictValue)
                    {
                        // Only the key is trimmed: from "a, b" the child gets Link "a" and Value "
                        // b". The parent's own Value is never assigned on this path.
                        Values.Add(new AttributeModel(Name, item.Value, Type, false) { Link = item.Key.Trim() });
                    }
                }
                else
                {
                    Value = value;
                }
            }
            else
            {
                Value = value;
            }
        }
    }
}
