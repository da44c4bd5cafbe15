/*
 * Holds a search resume position as an entry id plus the term text. The text is stored as
 * comma-separated character codes and is turned back into text by GetTerm.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.Search
{
    public struct SearchPosStruct
    {
        public string Term;
        public int EntryId;

        /// <summary>
        /// Encodes each UTF-16 char as its decimal code, so "ab" becomes "97,98"; null stays null
        /// and an empty string gives an empty Term.
        /// </summary>
        public void SetTerm(string termText)
        {
            if(termText == null)
            {
                Term = null;
                return;
            }
            var sb = new StringBuilder();
            for(var i = 0; i < termText.Length; ++i)
            {
                sb.Append(Convert.ToInt32(termText[i]));
                if(i < termText.Length - 1)
                {
                    sb.Append(",");
                }
            }
            Term = sb.ToString();
        }

        public string GetTerm()
        {
            if(Term == null || Term == "")
            {
                return null;
            }
            var sb = new StringBuilder();
            var termCodes = Term.Split(',');
            // A code that is not a number or lies outside the char range throws here, and the
            // characters decoded before it are still returned.
            try
            {
                for(var i = 0; i < termCodes.Length; ++i)
                {
                    sb.Append(Convert.ToChar(Convert.ToInt32(termCodes[i])));
                }
            }
            catch(Exception)
            {
                if(Term == null || Term == "")
                {
                    return null;
                }
            }
            return sb.ToString();
        }
    }
}
