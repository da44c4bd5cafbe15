/*
 * Builds the paragraph-properties XML for a paragraph and adapts its alignment and rtl flag to the
 * target text direction. ApplySetting must run before SetAttribute, because the direction check
 * reads the stored settings. SetAttribute uses the node's navigator, or a new empty a:pPr element
 * when none is returned, and keeps the adjusted outer XML in NodePart.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    internal class ParaStyle : AbstractParaStyle
    {
        private Settings _Settings;

        #region Public Property

        	public string NodePart { get; set; }

		#endregion

        public override void Merge(IVisitable resource)
        {
            // Creating the character style here means CharStyle is never null when the base merge
            // runs.
            if (CharStyle == null)
            {
                CharStyle = new CharStyle();
            }
            base.Merge(resource);
        }

        public override void ApplySetting(Settings settings)
        {
            _Settings = settings;
        }

        internal override void SetAttribute(object node, AbstractResource root)
		{
			var nav = AbstractResource.GetNavigator(node) ?? GetNav(@"<a:pPr xmlns:a=""http://schemas.openxmlformats.org/drawingml/2006/main""/>");
			UpdateBiDi(nav);
			NodePart = nav.OuterXml;
		}

		private void UpdateBiDi(XPathNavigator nav)
		{
			// Auto leaves the markup as it is, so NodePart keeps the source alignment and rtl
			// value.
			if (_Settings.TargetTextDirection == TargetTextDirection.Auto)
			{
				return;
			}

			if (_Settings.TargetTextDirection == TargetTextDirection.RightToLeft)
			{
			    // Only left alignment is mirrored to right; other alignments such as centred are
			    // kept.
			    if (FormattingStyle["algn"].ToString().Equals("l"))
                {
                    UpdateAlignment(nav, "l", "r");
                }

				UpdateAttribute(nav, "rtl", "1");
			}
			else
			{
				if (FormattingStyle["algn"].ToString().Equals("r"))
				{
					UpdateAlignment(nav, "r", "l");
				}

                UpdateAttribute(nav, "rtl", "0");
			}
		}

		private static void UpdateAlignment(XPathNavigator nav, string srcAlign, string tgtAlign)
		{
            var align = nav.GetAttribute("algn", "");
			// A missing algn attribute counts as the source alignment, so with srcAlign "l" both
			// an absent value and "l" become tgtAlign.
			if (string.IsNullOrEmpty(align) || align.Equals(srcAlign))
			{
				UpdateAttribute(nav, "algn", tgtAlign);
			}
		}
    }
}
