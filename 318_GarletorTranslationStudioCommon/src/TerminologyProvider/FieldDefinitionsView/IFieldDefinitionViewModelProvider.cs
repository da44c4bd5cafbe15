/*
 * Builds a read-only collection of field models, shaped as a hierarchy, from a TB Definition for
 * the field-definition views.
 */
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView
{
    public interface IFieldDefinitionViewModelProvider
    {
        IReadOnlyCollection<FieldModel> CreateFieldVmHierarchy(Definition definition);
    }
}
