/*
 * Filter through Import take the implicit values 1 to 5; the other two are negative.
 */
namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal enum ObjectType
    {
        None = -1,
        TermbaseDefinition = -2,
        Filter = 1,
        StyleSheet,
        InputModel,
        Export,
        Import
    }
}
