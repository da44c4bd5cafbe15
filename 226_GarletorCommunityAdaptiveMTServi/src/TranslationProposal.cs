/*
 * Plain settable data model holding one proposal's text as a string.
 */
namespace Garletor.Community.AdaptiveMT.Service.Model
{
    public class TranslationProposal
    {
        public string Text { get; set; }
    }
}
