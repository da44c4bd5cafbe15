/*
 * Handles a single-valued file-info field. ExtractValue reads the node's inner XML, replaces a
 * known swf:type code with a readable label, and splits the text into simple objects. SetValues
 * writes text taken from the list back into the node's first child.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
  public class FileInfoNode : FileInfoNodeBase
  {
      /// <summary>
      /// Maps lowercase swf:type codes to display labels. The lookup is case-sensitive, so
      /// "homescreen" becomes "Home Screen" while "HomeScreen" is kept unchanged.
      /// </summary>
      private static readonly IDictionary<string, string> swfTypeValues = new Dictionary<string, string>()
        {
              {"application", "Application"},
              {"callingscreen", "Calling Screen" },
              {"channel", "Channel"},
              {"game", "Game"},
              {"homescreen", "Home Screen"},
              {"icon", "Icon"},
              {"incomingcall", "Incoming Call"},
              {"movie", "Movie"},
              {"other", "Other"},
              {"presentation", "Presentation"},
              {"receivingmail", "Receiving Mail"},
              {"ringtone", "Ringtone"},
              {"screensaver", "Screensaver"},
              {"sendingmail", "Sending Mail"},
              {"shutdown", "Shut Down"},
              {"skin", "Skin"},
              {"startup", "Start Up"},
              {"video", "Video"},
              {"wakeupscreen", "Wakeup Screen"},
              {"wallpaper", "Wallpaper"}
        };

      private const string SmfTypeNodeName = "swf:type";

      public FileInfoNode(string caption, FileInfoTabs tab, string code, string additionalInfo, string contextType = null)
            : base(caption, tab, code, additionalInfo, contextType)
        {
        }

      public override void ExtractValue(XmlNode xmlNode, bool extractDiscretionaryBreaks)
      {
          if (NodeList == null)
          {
              NodeList = new List<SimpleObject>();
          }

          // InnerXml is used rather than InnerText, so any markup inside the node stays in the
          // text passed to AddTextToList.
          string text = xmlNode.InnerXml;

          // Only the swf:type node gets label mapping. A code missing from the table, such as an
          // empty value, passes through as it is.
          if (xmlNode.Name == SmfTypeNodeName)
          {
              if (swfTypeValues.ContainsKey(text))
              {
                  text = swfTypeValues[text];
              }
          }

          AddTextToList(text, extractDiscretionaryBreaks);
      }

        public override void SetValues(XmlNode xmlNode)
        {
            // The value is assembled from Text entries of NodeList and replaces the first child's
            // value. The node must therefore already have a child, such as a text node, and the
            // entries read must be Text.
            string value = string.Empty;
            for (int i = 0; i < NodeList.Count; i++)
			{
			    value += (NodeList[i++] as Text).TextValue;
            }

            xmlNode.FirstChild.Value = value;
        }
  }
}
