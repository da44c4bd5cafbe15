/*
 * Asynchronously supplies the complete list of field templates as view-model objects.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Threading.Tasks;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IFieldTemplatesProvider
    {
        Task<List<FieldTemplate>> GetAllFieldTemplates();
    }
}
