/*
 * Abstract base for text items in a presentation container. It holds a character style name, tag
 * content, a character style object and the properties for end CF tags. Preprocess runs with a
 * presentation collection. If no character style has been set, it first takes a deep copy of the
 * current paragraph style's one. It then has that style merge and create CF tags for this item.
 * SetContext fills CharStyle, and GetStyles and GetCharacterStyleClone read it, returning null
 * when it is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers
{
    internal abstract class AbstractItem : AbstractContainer
    {
        public string AppliedCharacterStyle { get; set; }
        public string TagContent { get; set; }

        public AbstractCharStyle CharStyle { get; set; } //needed for CF TAGs extraction
        public IList<FrameworkProperties> EndCFTagProperties { get; set; }

        #region "Extraction Utility services"
        /// <summary>
        /// Joins the string values of all Content descendants in document order, giving an empty
        /// string when there are none.
        /// </summary>
        protected static string GetTextContentFromCurrentNavigator(XPathNavigator curNav)
        {
            StringBuilder sb = new StringBuilder();

            XPathNodeIterator textIt = curNav.Select(".//Content");

            foreach (Object nodeText in textIt)
            {
                sb.Append(nodeText.ToString());
            }
            return sb.ToString();
        }
        #endregion

        #region "Visitor pattern methods"

        /// <summary>
        /// Other context names are ignored. A value that is not an AbstractCharStyle sets CharStyle
        /// to null.
        /// </summary>
        public override void SetContext(string contextName, AbstractResource value)
        {
            if (contextName.Equals("CharStyle"))
            {
                this.CharStyle = value as AbstractCharStyle;
            }
        }

        public AbstractCharStyle GetCharacterStyleClone()
        {
            if (CharStyle != null)
            {
                return AbstractFormatingStyle.DeepCopy<AbstractCharStyle>(CharStyle);
            }

            return null;
        }

        public override void Preprocess(IVisitable resource)
        {
            AbstractPresentationCollection abstractPresentationCollection = resource as AbstractPresentationCollection;

            // Visitables that are not presentation collections are ignored.
            if (abstractPresentationCollection == null)
            {
                return;
            }

            //if no charstyle has been applied so far, we use par style effective charstyle
            if (CharStyle == null)
            {
                AbstractParaStyle curParaStyle = abstractPresentationCollection.GetCurrentParaStyle();
                if (curParaStyle.CharStyle == null)
                {
                    return;
                }

                // Copies the paragraph style's char style instead of sharing that object.
                CharStyle = AbstractFormatingStyle.DeepCopy(curParaStyle.CharStyle);
            }

            //The condition to create CF start TAG : cur char style with effective properties - this will create a cf START TAG
            CharStyle.MergeAndCreateCFTags(abstractPresentationCollection, this);
        }
        #endregion

        #region "Core service implementation"

        /// <summary>
        /// Returns null when no char style is set.
        /// </summary>
        public override Hashtable GetStyles()
        {
            if (CharStyle != null)
            {
                return CharStyle.GetStyles();
            }

            return null;
        }

        #endregion
    }
}
