/*
 * Pairs an old name with the new name replacing it.
 */
namespace Garletor.AppStoreIntegration.Model
{
    public class NameMapping
    {
        public string OldName { get; set; }
        public string NewName { get; set; }
    }
}
