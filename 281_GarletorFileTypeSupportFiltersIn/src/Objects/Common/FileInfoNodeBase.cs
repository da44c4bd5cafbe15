/*
 * Base for file-info fields. Subclasses fill NodeList from XML in ExtractValue and write it back
 * in SetValues, while SetValue lets callers build the list piece by piece. Output switches the
 * parser to a three-level context (field, tab, content info) and then emits each stored object in
 * order. NodeList stays null until a value is first set or extracted, and HasValue treats that as
 * empty.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
  public abstract class FileInfoNodeBase
  {
      public abstract void ExtractValue(XmlNode xmlNode, bool extractDiscretionaryBreaks);

      public abstract void SetValues(XmlNode xmlNode);

      protected FileInfoNodeBase(string caption, FileInfoTabs tab, string code, string additionalInfo, string contextType)
      {
          Tab = tab;
          Caption = caption;
          CaptionCode = code;
          AdditionalInfo = additionalInfo;
          ContextType = contextType;
      }       

      /// <summary>
      /// Set separately from the constructor; Output stores it as NodeName metadata on the field
      /// context.
      /// </summary>
      public string NodeName { get; set; }

        /// <summary>
        /// Null until first use; SetValue and the subclasses' ExtractValue create it on demand.
        /// </summary>
        protected List<SimpleObject> NodeList { get; set; }

        protected string ContextType { get; set; }

        protected string AdditionalInfo { get; set; }

        protected FileInfoTabs Tab { get; set; }

        protected string Caption { get; set; }

        protected string CaptionCode { get; set; }

        public bool HasValue()
        {
            // False both when nothing was ever set and when the list exists but is empty.
            return (NodeList != null && NodeList.Count > 0);
        }

        public void SetValue(string value, bool isNewItemStarted)
        {
            if (NodeList==null)
            {
                NodeList = new List<SimpleObject>();
            }
            // A new item starts a Text entry; otherwise the text is appended to the last entry.
            // SetValue("Ab", true) then SetValue("c", false) leaves a single Text "Abc".
            if (isNewItemStarted)
            {
                NodeList.Add(new Text(value));
            }
            else
            {
                UpdateLastItem(value);
            }
        }

        /// <summary>
        /// The int is cast to a single UTF-16 char, so 65 adds "A"; a value above 0xFFFF keeps only
        /// its low 16 bits.
        /// </summary>
        public void SetValue(int value, bool isNewItemStarted)
        {
            if (NodeList == null)
            {
                NodeList = new List<SimpleObject>();
            }
            if (isNewItemStarted)
            {
                NodeList.Add(new Text(((char)value).ToString()));
            }
            else
            {
                UpdateLastItem(((char)value).ToString());
            }
        }                    

        public void Output(IInxParser parser)
        {
            IContextProperties context = CreateContext(parser);

            // The context is changed even when there is no value, so an empty field still produces
            // its context.
            parser.Output.ChangeContext(context);

            if (HasValue())
            {
                foreach (SimpleObject obj in NodeList)
                {
                    obj.Output(parser);
                }
            }
        }

        protected void AddTextToList(string text, bool extractDiscretionaryBreaks)
        {
            // NodeList must already exist, because AddRange on a null list throws. Both subclasses
            // create it first.
            NodeList.AddRange(SpecSymbolManager.ProcessText(text, extractDiscretionaryBreaks));
        }

        private IContextProperties CreateContext(IInxParser parser)
        {
            IContextProperties contextProperties = parser.PropertiesFactory.CreateContextProperties();

            // ContextType takes precedence when given; otherwise Caption also serves as the
            // context type.
            IContextInfo contextInfo = parser.PropertiesFactory.CreateContextInfo(ContextType ?? Caption);
            contextInfo.DisplayCode = CaptionCode;
            contextInfo.DisplayName = Caption;
            // With AdditionalInfo "Title", the description reads "Title field", and the tab
            // context below reads "Title tab".
            contextInfo.Description =  AdditionalInfo + " field";

            contextInfo.SetMetaData("NodeName", NodeName);
            

            contextProperties.Contexts.Add(contextInfo);

            // The second level names the tab the field belongs to, through the FileInfoTabs group
            // code and caption.
            contextInfo = parser.PropertiesFactory.CreateContextInfo("content info tab");
            contextInfo.DisplayCode = FileInfoTabsExtensions.GetGroupCode(Tab);
            contextInfo.DisplayName = FileInfoTabsExtensions.GetGroupCaption(Tab);
            contextInfo.Description = AdditionalInfo + " tab";
            contextProperties.Contexts.Add(contextInfo);

            contextInfo = parser.PropertiesFactory.CreateContextInfo("content info");
            contextInfo.DisplayCode = "CI";
            contextInfo.DisplayName = StringResources.ContentInformation;
            contextInfo.Description = StringResources.FileContentInformation;
            contextProperties.Contexts.Add(contextInfo);

            return contextProperties;
        }

        private void UpdateLastItem(string value)
      {
          // On an empty list, ind is -1 and the indexer throws. If the last entry is not Text, the
          // value is not added.
          int ind = NodeList.Count - 1;
          Text txt = NodeList[ind] as Text;
          if (txt!=null)
          {
              // The entry is replaced by a new Text instead of the old one being changed.
              NodeList[ind] = new Text(txt.TextValue + value);
          }
      }
  }
}
