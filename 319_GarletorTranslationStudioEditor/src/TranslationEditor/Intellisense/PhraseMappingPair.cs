/*
 * Holds one source phrase, its target phrase and a frequency count, all set by the constructor and
 * freely settable afterwards.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  public class PhraseMappingPair
  {
    public PhraseMappingPair(string source, string target, int frequency)
    {
      Source = source;
      Target = target;
      Frequency = frequency;
    }

    public string Source { get; set; }

    public string Target { get; set; }

    public int Frequency { get; set; }
  }
}
