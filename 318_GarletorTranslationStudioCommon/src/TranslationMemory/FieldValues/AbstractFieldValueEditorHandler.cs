/*
 * Holds the field definition given at construction and exposes it read-only through Field, so
 * derived handlers work against one fixed field.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FieldValues;

/// <summary>
/// This class caches a field instance
/// </summary>
internal abstract class AbstractFieldValueEditorHandler
{
    private readonly FieldDefinition _field;

    public AbstractFieldValueEditorHandler(FieldDefinition field)
    {
        _field = field;
    }
    public FieldDefinition Field
    {
        get { return _field; }
    }
}
