using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    public class CFormField : AContainer
    {
        #region constructors
        public CFormField(StringDeduplicator deduplicator)
            : base(deduplicator)
        {
        }
        #endregion constructors
        #region properties
        /// <summary>
        /// Sets or Gets the description of the formfield
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Sets or Gets the spread id of the formfield
        /// </summary>
        public string SpreadId { get; set; }

        #endregion properties

        /// <summary>
        /// Method to get the localizable properties
        /// </summary>
        /// <returns>returns a list of LocalizableContentProperties objects</returns>
        public override IList<LocalizableContentProperties> GetLocalizableProperties()
        {
            // This returns whatever the last GetStartTagContent call built. Before that call it
            // holds the base class value.
            return LocalizableContent;

        }

        /// <summary>
        /// Get the Start Tag of the formfield container
        /// </summary>
        /// <returns>Start tag of formfield</returns>
        public override string GetStartTagContent()
        {
            StringBuilder tag = new StringBuilder();

            // The attribute order is fixed: id, then description, then spreadid. ProcessTagContent
            // finds the description by its quoted prefix, so renaming the attribute means changing
            // both places.
            tag.AppendFormat(CultureInfo.InvariantCulture, "<{0} id=\"{1}\"{2}{3}{4}>","formfield", Id, GetDescriptionAttribute(), GetSpreadId(), "");
            return (ProcessTagContent(tag));
        }

        /// <summary>
        /// Get the End tag of the formfield
        /// </summary>
        /// <returns>End tag of formfield</returns>
        public override string GetEndTagContent()
        {
            // The end tag has no attributes, so it never depends on the field's state.
            return (string.Format(CultureInfo.InvariantCulture, "</{0}>", "formfield"));
        }

        /// <summary>
        /// Method to get the display text for the formfield
        /// </summary>
        /// <returns>returns the formfield display text</returns>
        public override string GetDisplayText()
        {
            return "formfield";
        }

        /// <summary>
        /// Method to start the visiting of the formfield container.
        /// </summary>
        /// <param name="visitor">IVisitor instance</param>
        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFormField(this);
        }

        /// <summary>
        /// Method which inspects the tags, processes the localizable contents and unescapes the tag content
        /// </summary>
        /// <param name="tagBuilder">Tags of formfield to get inspected and processed</param>
        /// <returns>tag content after processing the tags and unescaping</returns>
        string ProcessTagContent(StringBuilder tagBuilder)
        {
            // The list is rebuilt on every call, so calling GetStartTagContent again replaces the
            // properties found earlier instead of adding to them.
            LocalizableContent = new List<LocalizableContentProperties>();
            string tagString = tagBuilder.ToString();
            if (!string.IsNullOrEmpty(Description))
            {
                // The description is only marked as localizable when it is present. Its text is
                // located in the tag string between description=" and the closing quote, so it
                // must be added before unescaping changes that string.
                AddLocalizableProperty(tagString, "description=\"", "\"", "ALT");
                // Unescaping only happens when a description exists. A tag without a description
                // is returned exactly as it was built.
                return (UnEscapeTagContent(tagString));
            }
            return tagString;
        }

        /// <summary>
        /// Method to get the xml attribute for the description property
        /// </summary>
        /// <returns>returns the description attribute, or an empty string if there is no description</returns>
        private string GetDescriptionAttribute()
        {
            // With no description, the attribute is left out completely rather than written as
            // description="". A missing description and an empty one give the same tag.
            if (string.IsNullOrEmpty(Description))
            {
                return string.Empty;
            }

            return string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", "description", FilterUtil.ConvertHTMLEntityToXMLEntity(Description));
        }

        /// <summary>
        /// Method to get the xml attribute for the spread id property
        /// </summary>
        /// <returns>returns the spread id attribute</returns>
        private string GetSpreadId()
        {
            // Unlike the description, spreadid is always written, even when SpreadId is null or
            // empty.
            return string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", "spreadid", FilterUtil.ConvertHTMLEntityToXMLEntity(SpreadId));
        }
    }
}
