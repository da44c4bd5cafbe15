/*
 * Turns termbase hit-list XML into SearchResult objects, and deserializes single XML nodes into
 * typed objects. FromXml reads the integer concept, term text and integer score child of each hit.
 * XMLConverterUtil caches one XmlSerializer per target type and node name pair. Each cached
 * serializer uses that node's name as its root element.
 */
using Garletor.TranslationResourcesApi.TB;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.ServerbasedUtilities
{
  public static class SearchResultConvertor
  {
    public static IList<SearchResult> FromXml(string xml)
    {
      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.LoadXml(xml);
      XPathNavigator navigator = xmlDocument.CreateNavigator();
      // The union picks up hits placed directly under hits and hits grouped under homographs, in
      // document order.
      XPathNodeIterator hitsEnumerator = navigator.Select("/hitlist/hits/homographs/hit | /hitlist/hits/hit");
      XPathExpression scoreExpr = navigator.Compile("score");
      XPathExpression titletxtExpr = navigator.Compile("term");
      XPathExpression idExpr = navigator.Compile("concept");
      int itemsCount = hitsEnumerator.Count;
      var results = new List<SearchResult>();
      if (itemsCount == 0)
        return results;

      int idx = 0;
      while (hitsEnumerator.MoveNext())
      {
        SearchResult result = new SearchResult();
        XPathNavigator hit = hitsEnumerator.Current;

        XPathNodeIterator itemPropEnumerator = hit.Select(idExpr);
        itemPropEnumerator.MoveNext();
        // Concept text is parsed with the invariant culture, so "42" gives 42.
        result.Id = Convert.ToInt32(itemPropEnumerator.Current.Value, CultureInfo.InvariantCulture);

        itemPropEnumerator = hit.Select(titletxtExpr);
        itemPropEnumerator.MoveNext();
        result.Text = itemPropEnumerator.Current.Value;

        itemPropEnumerator = hit.Select(scoreExpr);
        itemPropEnumerator.MoveNext();
        result.Score = Convert.ToInt32(itemPropEnumerator.Current.Value, CultureInfo.InvariantCulture);

        results.Add(result);
        idx++;
      }
      return results;
    }
  }

  public static class XMLConverterUtil
  {
    /// <summary>
    /// Reusing serializers avoids building a new one on every call, and the concurrent dictionary
    /// lets threads share the cache.
    /// </summary>
    private static readonly ConcurrentDictionary<Tuple<Type, string>, XmlSerializer> Serializers =
      new ConcurrentDictionary<Tuple<Type, string>, XmlSerializer>();
    public static T DeserializeXmlNodeToObject<T>(XmlNode node)
    {
      // A null node yields default(T), which is null for reference types.
      if (node == null)
        return default(T);

      XmlSerializer ser = Serializers.GetOrAdd(Tuple.Create(typeof(T), node.Name),
        k => new XmlSerializer(k.Item1, new XmlRootAttribute(k.Item2)));
      // OuterXml includes the node's own element, which matches the root name the serializer was
      // built with.
      using (StringReader stringReader = new StringReader(node.OuterXml))
      {
        return (T)ser.Deserialize(stringReader);
      }
    }
  }
}
