/*
 * Holds the text and numeric ID of one term hit as an IMHitTerm.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Termbase
{
  public class ServerBasedMHitTerm : IMHitTerm
  {
    public string Text { get; set; }

    public int ID { get; set; }
  }
}
