/*
 * Equates project files by their Guid alone, so two different instances with the same Guid count
 * as one in sets, dictionaries and Distinct.
 */
namespace Garletor.TranslationStudio.Common.Helpers
{ 
  public class ProjectFileIdComparer : System.Collections.Generic.IEqualityComparer<Garletor.ProjectApi.IProjectFile>
  {
    public System.Boolean Equals(Garletor.ProjectApi.IProjectFile x, Garletor.ProjectApi.IProjectFile y)
    {
      return x.Guid == y.Guid;
    }
    public System.Int32 GetHashCode(Garletor.ProjectApi.IProjectFile obj)
    {
      return obj.Guid.GetHashCode();
    }
  }
}
