/*
 * Names the HT and MT translation types, numbered 0 and 1.
 */
namespace Garletor.LanguageCloud.Contracts.Job.To.Commons;

public enum TranslationTypeEnum
{
    HT, MT
}
