/*
 * Mutable implementation of IDefinitionIndex. Callers fill in the name, the locale and the two
 * nullable direction flags through its setters.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class DefinitionIndex : IDefinitionIndex
    {
        #region Implementation of IDefinitionIndex
        public bool? TargetOnly { get; set; }
        public bool? IsBidirectional { get; set; }
        #endregion

        #region Implementation of IIndex
        public string Name { get; set; }
        public string Locale { get; set; }
        #endregion
    }
}
