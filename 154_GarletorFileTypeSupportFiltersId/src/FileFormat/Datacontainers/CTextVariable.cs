/*
 * Holds a text variable's optional before, custom-text and after parts, which the reader hands in
 * through SetContext keyed by context name. PreProcess then gathers whichever parts are set into
 * Items in before, custom, after order, and GetItems returns that list. CustomTexts renders the
 * custom part as a string-typed Contents element, or an empty string when there is none.
 * TextBefore and TextAfter are separate plain strings and are not read from the part objects.
 */
using System.Collections;
using System.Text;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using IVisitable = Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common.IVisitable;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CTextVariable : AItemContainer
    {
        private string _textBefore;
        private string _textAfter;

        public CTextVariable(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public CTextVariableBefore TextVariableBefore { get; set; }

        public CTextVariableAfter TextVariableAfter { get; set; }

        public CRawContent CustomText { get; set; }

        public string TextBefore
        {
            get { return _textBefore; }
            set { _textBefore = value; }
        }

        public string TextAfter
        {
            get { return _textAfter; }
            set { _textAfter = value; }
        }

        public string CustomTexts
        {
            get { return GetCustomTextXMLString(); }
        }

        public override void SetContext(string contextName, AResource value)
        {
            // Context names are matched case-sensitively, and a value whose type does not fit its
            // name makes the cast throw InvalidCastException. Names not matched here go to the
            // base class.
            if (contextName.Equals("TextVariableBefore", System.StringComparison.Ordinal))
            {
                TextVariableBefore = (CTextVariableBefore)value;
            }
            else if (contextName.Equals("TextVariableAfter", System.StringComparison.Ordinal))
            {
                TextVariableAfter = (CTextVariableAfter)value;
            }
            else if (contextName.Equals("RawContent", System.StringComparison.Ordinal))
            {
                CustomText = (CRawContent)value;
            }
            else
            {
                base.SetContext(contextName, value);
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitTextVariable(this);
        }

        public override IList GetItems()
        {
            return Items;
        }

        public override void PreProcess(IVisitable resource)
        {
            // Items is created on first use; entries already in it are kept and the parts are
            // added after them, and a part left null is simply skipped.
            if (Items == null)
            {
                Items = new ArrayList();
            }
            if (TextVariableBefore != null)
            {
                Items.Add(TextVariableBefore);
            }
            if (CustomText != null)
            {
                Items.Add(CustomText);
            }
            if (TextVariableAfter != null)
            {
                Items.Add(TextVariableAfter);
            }
        }

        private string GetCustomTextXMLString()
        {
            if (CustomText == null)
            {
                return string.Empty;
            }
            StringBuilder contents = new StringBuilder();
            contents.Append("<Contents type=\"string\">");
            // The custom text's HTML entities are converted to XML entities before it is wrapped
            // in the Contents element.
            contents.Append(FilterUtil.ConvertHTMLEntityToXMLEntity(CustomText.Text));
            contents.Append("</Contents>");
            return contents.ToString();
        }
    }
}
