/*
 * Represents a button story parent whose context description names the button. The name comes from
 * pnam with special symbols turned to text. Its stories come out in the base position order,
 * followed by each ButtonHyperlink child's own output. Consecutive references to the same button
 * produce one placeholder.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
  public class Button : StoryParent
  {
      private IContextInfo contextInfo;
      private string buttonName;

      public Button()
        {
        }

        public Button(string startTag)
            : base(startTag)
        {
            buttonName = SpecSymbolManager.ReplaceSpecialSymbolsToText(StringHelper.AttributeValue(startTag, "pnam", true));
        }

      public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
      {
          if (contextInfo == null)
          {
              contextInfo = propertiesFactory.CreateContextInfo("garletor:button");
              // StringResources.AButton is used as a format string whose {0} is the button name.
              contextInfo.Description = string.Format(CultureInfo.InvariantCulture, StringResources.AButton, buttonName);
          }
          return contextInfo;
      }

      public override void OutputStories(IInxParser parser)
        {
            base.OutputStories(parser);

            // Runs after the base pass, so hyperlinks follow all of the button's stories.
            foreach (var light in ComplexObjects.OfType<ButtonHyperlink>())
            {
                light.Output(parser);    
            }
        }

      public override void OutputReference(IInxParser parser, Reference reference)
      {
          // Output is skipped when reference.IsPreviousTheSame() is true, so a run of references
          // yields one tag.
          if (!reference.IsPreviousTheSame())
          {
              base.OutputReference(parser, reference);
          }
      }
  }
}
