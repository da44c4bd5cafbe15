using System;
using System.Xml.Xsl;
using Garletor.FileTypeSupport.Filters.Excel.Common;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Formatting;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Property;
using Garletor.FileTypeSupport.Filters.Excel.Factory;

namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.ContentStream
{
    /// <summary>
    /// This class has all the attributes of CharRun tag.
    /// </summary>
    public class CharRun : BaseCharRun
    {
        /// <summary>
        /// Method to assign the passed resource to a new resource associated with a certain tag.
        /// </summary>
        /// <param name="contextName"></param>
        /// <param name="value"></param>
        public override void SetContext(string contextName, Resource value)
        {
            // Only this first test guards against an empty name; a null name still reaches the
            // later Equals calls and throws there.
            if (!string.IsNullOrEmpty(contextName) && contextName.Equals("CharProperty"))
            {
                // Each "CharProperty" context replaces any earlier one, so a second property
                // element discards the first.
                CharProperty = new CharProperty();
                value = CharProperty;
            }
            else if (contextName.Equals("CharFormatting"))
            {
                // CharFormatting and nested CharRun objects become the active context but are not
                // stored on this run.
                value = new CharFormatting();
            }
            else if(contextName.Equals("ParagraphProperty"))
            {
                this.ParaProperty = new ParagraphProperty();
                value = this.ParaProperty;
            }
            else if (contextName.Equals("CharRun"))
            {
                value = new CharRun();
            }
            _contextObj = value;
        }

        /// <summary>
        /// Gets the actual object type from the calling method.
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public override object GetXmlString(string objType)
        {
            // Starts as an empty string so a run with no character property still yields a value,
            // never null.
            object streamValue = string.Empty;
            if (CharProperty != null)
            {
                streamValue = CharProperty.GetXmlString(objType);
            }
            return streamValue;
        }
    }
}
