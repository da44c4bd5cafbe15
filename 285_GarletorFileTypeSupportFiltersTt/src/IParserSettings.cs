/*
 * Read-only flags that set parser behaviour. Implementers supply the values, and nothing in this
 * interface can change them.
 */
namespace Garletor.FileTypeSupport.Filters.Ttx 
{
    public interface IParserSettings
    {
        bool TreatInternalTagsAsPlaceholders
        {
            get;
        }
        
        bool GenerateContexts
        {
            get;
        }

        bool ConfirmTranslatedBelow100
        {
            get;
        }
        
        bool IncludeLeadingTrailingTags
        {
            get;
        }
    }
}
