namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Converts text between its form in the markup (escaped) and its form in the bilingual
    /// content, each filter in its own way.
    /// </summary>
    internal interface ITextConversionService
    {
        string ConvertForward(string textEntityValue);

        string ConvertBackward(string translatedText);

        string ConvertForwardForAttributeValue(string text);

        string ConvertBackwardForAttributeValue(string text);

        string ForwardUriConversion(string uri);

        string BackwardUriConversion(string uri, string uriProtocolScheme = "");
    }
}
