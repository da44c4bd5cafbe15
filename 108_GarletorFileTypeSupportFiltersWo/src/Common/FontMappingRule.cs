/*
 * Holds one font mapping rule as plain data: an Lcid string, an ArrayList of fonts with untyped
 * items, and the ApplyFont string. It contains no logic.
 */
using System;
using System.Collections;

namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    /// <summary>
    /// Stores font mapping rule
    /// </summary>
    public class FontMappingRule
    {
        public String Lcid
        {
            get;
            set;
        }
        public ArrayList Font
        {
            get;
            set;
        }

        public String ApplyFont
        {
            get;
            set;
        }
    }
}
