/*
 * Reads and writes the formula text of the c:f nodes in chart XML. BuildAbsoluteReferences runs
 * three queries (multi-level string, string and numeric references) in a fixed order and appends
 * each match as a SheetNameReference to the chart object's list. UpdateAbsoluteReferences reruns
 * the same queries in the same order and pairs nodes with list entries by position. It writes back
 * only changed entries and trims each query's share from the front of the list as it goes.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections; 
using Garletor.FileTypeSupport.Filters.Excel.Factory;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.Components;
using Garletor.FileTypeSupport.Filters.Excel.DataContainer.Physical.FileSystem;
using Garletor.FileTypeSupport.Filters.Excel.Parser;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Excel.Common; 

namespace Garletor.FileTypeSupport.Filters.Excel.Parser
{
    public class ChartObjectIterator
    {
        public void BuildAbsoluteReferences(XPathNavigator nav, Resource chartObject)
        {
            ChartObject currentChartObject = chartObject as ChartObject;
            // Any resource that is not a ChartObject is ignored.
            if (currentChartObject == null) return;
            ArrayList absoluteReferenceList = currentChartObject.AbsoluteReferenceList;
            XmlNamespaceManager NsManager = GetNameSpace(nav);

            // This query order must match the one in UpdateAbsoluteReferences, because entries are
            // paired with nodes only by position.
            GetAbsoluteReferenceList(nav, "//c:multiLvlStrRef/c:f", NsManager, ref absoluteReferenceList);
            GetAbsoluteReferenceList(nav, "//c:strRef/c:f", NsManager, ref absoluteReferenceList);
            GetAbsoluteReferenceList(nav, "//c:numRef/c:f", NsManager, ref absoluteReferenceList);
            // This is still null only if the list started null and none of the three queries
            // matched, so the chart object keeps its null list.
            if (absoluteReferenceList == null) return;
            currentChartObject.AbsoluteReferenceList = absoluteReferenceList;
        }
        public void UpdateAbsoluteReferences(XPathNavigator nav, Resource chartObject)
        {
            ChartObject currentChartObject = chartObject as ChartObject;
            if (currentChartObject == null || currentChartObject.AbsoluteReferenceList == null) return;
            int count = 0;
            ArrayList absoluteReferenceList = currentChartObject.AbsoluteReferenceList;
            XmlNamespaceManager NsManager = GetNameSpace(nav);

            // Each pass returns how many nodes it matched, and that many entries are removed from
            // the front of the list so the next query starts at its own entries. For example, with
            // 6 entries, 2 multi-level and 3 string matches leave 4 entries for the string pass
            // and 1 for the numeric pass.
            count = UpdateAbsoluteReferences(nav, "//c:multiLvlStrRef/c:f", NsManager, absoluteReferenceList);
            count = UpdateAbsoluteReferences(nav, "//c:strRef/c:f", NsManager, GetNewArrayList(absoluteReferenceList, count));
            UpdateAbsoluteReferences(nav, "//c:numRef/c:f", NsManager, GetNewArrayList(absoluteReferenceList, count));
        }
        private ArrayList GetNewArrayList(ArrayList oldList, int noOfItemsToRemove)
        {
            // Zero means the previous pass matched nothing or had nothing to pair, so the list
            // passes through untouched.
            if(noOfItemsToRemove == 0)
                return oldList;
            oldList.RemoveRange(0, noOfItemsToRemove);
            return oldList;
        }
        private XmlNamespaceManager GetNameSpace(XPathNavigator nav)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(nav.NameTable);
            // The navigator is left on this first child, and every namespace in scope there is
            // registered so that the c: prefix resolves in the queries.
            nav.MoveToFirstChild();
            Dictionary<string, string> namespaceDeclarations = (Dictionary<string, string>)nav.GetNamespacesInScope(XmlNamespaceScope.All);
            foreach (KeyValuePair<string, string> namespaceDeclaration in namespaceDeclarations)
            {
                nsMgr.AddNamespace(namespaceDeclaration.Key, namespaceDeclaration.Value);
            }
            return nsMgr;
        }
        private void GetAbsoluteReferenceList(XPathNavigator nav, string xpathExp, XmlNamespaceManager NsManager, ref ArrayList absoluteReferenceList)
        {
            XPathNodeIterator iter = nav.Select(xpathExp, NsManager);
            // With no matches the list is left exactly as passed, including a null.
            if (iter.Count == 0) return;
            if(absoluteReferenceList == null)
                absoluteReferenceList = new ArrayList();

            while (iter.MoveNext())
            {
                SheetNameReference itemToAdd = new SheetNameReference();
                // Each matched node's text becomes one entry, appended in document order.
                itemToAdd.Content = iter.Current.Value.ToString();
                absoluteReferenceList.Add(itemToAdd);
            }
        }
        private int UpdateAbsoluteReferences(XPathNavigator nav, string xpathExp, XmlNamespaceManager NsManager, ArrayList absoluteReferenceList)
        {
            XPathNodeIterator iter = nav.Select(xpathExp, NsManager);
            if (iter.Count == 0 || absoluteReferenceList.Count == 0) return 0;

            int count = 0;
            while (iter.MoveNext())
            {
                // Once the list runs out, the remaining nodes keep their text.
                if (absoluteReferenceList.Count <= count)
                    break;

                if (absoluteReferenceList[count] is SheetNameReference)
                {
                    SheetNameReference currentItem = absoluteReferenceList[count] as SheetNameReference;
                    // Only entries flagged as changed are written, and their content is converted
                    // by Utility.ConvertXMLEntityToHTMLEntityWithQUOT before SetValue.
                    if (currentItem.IsChanged)
                    {
                        iter.Current.SetValue(Utility.ConvertXMLEntityToHTMLEntityWithQUOT(currentItem.Content));
                    }
                }
                // Entries of other types still use up a position, so later nodes stay paired with
                // the right entries.
                count++;
            }
            // Returns the number of matched nodes rather than the number processed, so the caller
            // removes this query's whole share.
            return iter.Count;
        }
    }
}
