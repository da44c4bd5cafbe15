/*
 * Defines a fixed set of custom contexts, one per field, and collects them into a Hashtable keyed
 * by context name. Each field pairs a display name, a short code and a description with a color.
 * getContextTable creates the table and then fills it through AddContextToList, which relies on
 * the table field having already been created.
 */
using System;
using System.Drawing;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Common
{
    public class FilterContext
    {
        /// <summary>
        /// These fields are public and mutable, so a caller can replace one before calling
        /// getContextTable, and the replacement is what gets added.
        /// </summary>
        public CustomContext abst = new CustomContext(StringResources.CONTEXT_ABSTRACT_NAME, "ABS", StringResources.CONTEXT_ABSTRACT_DESC, Color.Empty);
        public CustomContext email = new CustomContext(StringResources.CONTEXT_EMAIL_NAME, "EML", StringResources.CONTEXT_EMAIL_DESC, Color.Empty);
        public CustomContext subject = new CustomContext(StringResources.CONTEXT_SUBJECT_NAME, "SBC", StringResources.CONTEXT_SUBJECT_DESC, Color.Empty);
        public CustomContext author = new CustomContext(StringResources.CONTEXT_AUTHOR_NAME, "AU", StringResources.CONTEXT_AUTHOR_DESC, Color.Empty);
        public CustomContext description = new CustomContext(StringResources.CONTEXT_DESCRIPTION_NAME, "DES", StringResources.CONTEXT_DESCRIPTION_DESC, Color.Empty);
        public CustomContext category = new CustomContext(StringResources.CONTEXT_CATEGORY_NAME, "CTG", StringResources.CONTEXT_CATEGORY_DESC, Color.Empty);
        public CustomContext status = new CustomContext(StringResources.CONTEXT_STATUS_NAME, "STS", StringResources.CONTEXT_STATUS_DESC, Color.Empty);
        public CustomContext manager = new CustomContext(StringResources.CONTEXT_FILEINFO_MANAGER, "MGR", StringResources.CONTEXT_FILEINFO_MANAGER_DESC, Color.Empty);
        public CustomContext company = new CustomContext(StringResources.CONTEXT_FILEINFO_COMPANY, "CPY", StringResources.CONTEXT_FILEINFO_COMPANY_DESC, Color.Empty);
        public CustomContext hyperlinkbase = new CustomContext(StringResources.CONTEXT_FILEINFO_HYPERLINK_BASE, "HBS", StringResources.CONTEXT_FILEINFO_HYPERLINK_BASE_DESC, Color.Empty);
        /// <summary>
        /// This is the only context given a color; all the others use Color.Empty.
        /// </summary>
        public CustomContext smartArt = new CustomContext(StringResources.CONTEXT_SMART_ART_NAME, "SA", StringResources.CONTEXT_SMART_ART_DESC, Color.Aqua);
        /// <summary>
        /// Unlike the other contexts, this one's name and description are literal strings rather
        /// than StringResources entries.
        /// </summary>
        public CustomContext activex = new CustomContext("ActiveX", "AXT", "ActiveX Control", Color.Empty);
        private System.Collections.Hashtable _CustomContextTable;

        public System.Collections.Hashtable getContextTable()
        {
            // A new table is created on every call, so a table returned earlier is not changed by
            // later calls.
            _CustomContextTable = new System.Collections.Hashtable();
            AddContextToList(abst);
            AddContextToList(email);
            AddContextToList(subject);
            AddContextToList(author);
            AddContextToList(description);
            AddContextToList(category);
            AddContextToList(status);
            // When two contexts share a name, the one added first is kept, so this order decides
            // which one survives.
            AddContextToList(company);
            AddContextToList(manager);
            AddContextToList(hyperlinkbase);
            AddContextToList(smartArt);
            AddContextToList(activex);
            return _CustomContextTable;
        }

        private void AddContextToList(ContextData contextData)
        {
            // Hashtable.Add throws on a duplicate key, so this check skips a repeated name instead
            // of failing.
            if (_CustomContextTable.Contains(contextData.Name))
            {
                return;
            }
            _CustomContextTable.Add(contextData.Name, contextData);
        }
    }
}
