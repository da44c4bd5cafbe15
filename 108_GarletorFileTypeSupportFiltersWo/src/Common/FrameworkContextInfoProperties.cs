/*
 * Groups the values for one context: a Hashtable of default formatting, a context type,
 * string-to-string metadata and additional info text. The auto-properties have no defaults, so
 * each stays null until set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    public class FrameworkContextInfoProperties
    {
        public Hashtable DefaultFormatting
        {
            get;
            set;
        }
        public String ContextType
        {
            get;
            set;
        }
        public IDictionary<String, String> MetaData
        {
            get;
            set;
        }
        public String AdditionalInfo
        {
            get;
            set;
        }
    }
}
