/*
 * Turns the hit-list XML returned by a termbase search into SearchResult objects, one per hit. The
 * concept id, term text and score are read from each hit's child elements. Hits are collected both
 * directly under hits and from inside homographs groups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    /// <summary>
    /// converts the hit list xml returned by a termbase search into search results
    /// </summary>
    public static class SearchResultConvertor
    {
        /// <summary>
        /// parse the hit list xml
        /// </summary>
        /// <param name="xml">hit list xml</param>
        /// <returns>list of search results</returns>
        public static IList<SearchResult> FromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            XPathNavigator navigator = doc.CreateNavigator();
            // The union yields nodes in document order, so homograph hits and plain hits keep the
            // order they have in the XML.
            XPathNodeIterator hits = navigator.Select("/hitlist/hits/homographs/hit | /hitlist/hits/hit");
            // These relative expressions are compiled once and evaluated against each hit node
            // inside the loop.
            XPathExpression scoreExpression = navigator.Compile("score");
            XPathExpression termExpression = navigator.Compile("term");
            XPathExpression conceptExpression = navigator.Compile("concept");

            List<SearchResult> results = new List<SearchResult>();
            if (hits.Count != 0)
            {
                while (hits.MoveNext())
                {
                    SearchResult result = new SearchResult();
                    XPathNavigator hit = hits.Current;

                    XPathNodeIterator value = hit.Select(conceptExpression);
                    value.MoveNext();
                    // Id and score are parsed with the invariant culture, so text such as 42 gives
                    // 42 regardless of the user's locale settings.
                    result.Id = Convert.ToInt32(value.Current.Value, CultureInfo.InvariantCulture);

                    value = hit.Select(termExpression);
                    value.MoveNext();
                    result.Text = value.Current.Value;

                    value = hit.Select(scoreExpression);
                    value.MoveNext();
                    result.Score = Convert.ToInt32(value.Current.Value, CultureInfo.InvariantCulture);

                    results.Add(result);
                }
            }
            // XML with no hits yields an empty list, not null.
            return results;
        }
    }
}
