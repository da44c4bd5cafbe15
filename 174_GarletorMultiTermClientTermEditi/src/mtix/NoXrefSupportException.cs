/*
 * Exception raised with the NoXrefSupportException resource message, taking no arguments.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix
{
  public class NoXrefSupportException : infrastructure.core.exception.DrarovexException
  {
    public NoXrefSupportException() : base(StringResources.NoXrefSupportException)
    {
    }
  }
}
