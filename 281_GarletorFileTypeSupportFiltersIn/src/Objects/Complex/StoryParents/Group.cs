/*
 * Represents a group of page objects with a cached garletor:group context and a structure info
 * built on that context, marked to use the display name.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
  public class Group:StoryParent
  {
      private IContextInfo contextInfo;
      private IStructureInfo structureInfo;

      public Group()
      {
      }

      public Group(string startTag):base(startTag)
      {
      }

      public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
      {
          if (contextInfo == null)
          {
              contextInfo = propertiesFactory.CreateContextInfo("garletor:group");
          }

          return contextInfo;
      }

      public override IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
      {
          if (structureInfo == null)
          {
              structureInfo = propertiesFactory.CreateStructureInfo();
              // Reuses the cached context, so the structure info and GetContextInfo share one
              // object.
              structureInfo.ContextInfo = GetContextInfo(propertiesFactory);              
              structureInfo.MustUseDisplayName = true;
          }
          return structureInfo;
      }
  }
}
