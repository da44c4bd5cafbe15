namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// 
    /// </summary>
    public class TermbaseEntryTemplate
    {
        /// <summary>
        /// Gets or sets the termbase id.
        /// </summary>
        /// <value>The termbase id.</value>
        public string TermbaseId { get; set; }

        /// <summary>
        /// Gets or sets the entry template id.
        /// </summary>
        /// <value>The entry template id.</value>
        public string EntryTemplateId { get; set; }

        /// <summary>
        /// Gets or sets the entry template name.
        /// </summary>
        /// <value>The entry template name.</value>
        public string EntryTemplateName { get; set; }
    }
}
