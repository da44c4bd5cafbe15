/*
 * Represents a table with a cached garletor:table context and a structure info nested under its
 * parent's structure. When parsed, it first outputs any special tag registered for its Self id
 * under the table context, then its content. When written, it produces output only if the writer
 * reports its STof as processed.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
  public class Table: ComplexObject
  {
      private IContextInfo contextInfo;
      private IStructureInfo structureInfo;

      internal Table()
      {
      }

      public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
      {
          if (contextInfo == null)
          {
              contextInfo = propertiesFactory.CreateContextInfo("garletor:table");
          }
          return contextInfo;
      }

      public override IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
      {
          if (structureInfo == null)
          {
              structureInfo = propertiesFactory.CreateStructureInfo();
              structureInfo.ContextInfo = GetContextInfo(propertiesFactory);
              structureInfo.MustUseDisplayName = true;
              
              // The parent's structure is fetched only when the structure info is first built. A
              // table with no parent has no parent structure.
              if (Parent != null)
              {
                  structureInfo.ParentStructure = Parent.GetStructureInfo(propertiesFactory);
              }
          }

          return structureInfo;
      }

      public override void Output(IInxParser parser)
      {
          // Self is read from the Header tag. With no Self, or no special tag registered for it,
          // the table goes straight to its content output.
          string self = StringHelper.AttributeValue(Header, "Self", true);
          if (self != null)
          {
              SpecialTag sTag = parser.SpecialTagManager.GetTag(self);

              if (sTag != null)
              {
                  var contextProperties = parser.PropertiesFactory.CreateContextProperties();                  
                  contextProperties.Contexts.Add(GetContextInfo(parser.PropertiesFactory));
                  // The context is switched before the autotag is output, so the autotag is placed
                  // in the table context.
                  parser.Output.ChangeContext(contextProperties);                  
                  sTag.OutputAutotag(parser);                  
              }
          }
          base.Output(parser);
      }

      public override void Output(IInxWriter writer)
      {
          // A table whose STof the writer has not processed writes nothing.
          if (writer.IsAidProcessed(STof))
          {
              base.Output(writer);
          }
      }
  }
}
