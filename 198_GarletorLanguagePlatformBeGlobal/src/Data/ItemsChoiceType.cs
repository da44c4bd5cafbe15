using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data
{
    [Serializable]
    [XmlType(Namespace = "https://communityapi.translation-service.example/v1", IncludeInSchema = false)]
    [GeneratedCode("xsd", "4.0.30319.1")]
    public enum ItemsChoiceType
    {
        active,
        api_key,
        comment,
        comments,
        confirmed,
        custom,
        description,
        email,
        error,
        first_name,
        id,
        input_encoding,
        input_format,
        job_id,
        language_pairs,
        last_name,
        lpid,
        max_bytes_daily,
        max_bytes_lifetime,
        max_translations_daily,
        max_translations_lifetime,
        max_words_daily,
        max_words_lifetime,
        name,
        output_format,
        package_id,
        packages,
        progress,
        rate_in_wpm,
        retrieval_url,
        search_count,
        server,
        source_language,
        state,
        target_language,
        timezone_id,
        timezones,
        translation_signature,
        user,
        user_current_usage,
        users,
        word_count,
    }
}
