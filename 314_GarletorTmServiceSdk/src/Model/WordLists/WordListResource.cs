/*
 * Language resource extended with a plain list of string items.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.WordLists
{
  public class WordListResource : RestLanguageResource
  {
    public List<string> Items { get; set; }
  }
}
