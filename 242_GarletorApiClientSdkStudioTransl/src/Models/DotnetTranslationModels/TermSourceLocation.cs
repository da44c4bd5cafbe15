/*
 * A span given as Start offset and Length; Start 4 with Length 3 covers positions 4 to 6.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class TermSourceLocation
    {
        public int Start { get; set; }
        public int Length { get; set; }
    }
}
