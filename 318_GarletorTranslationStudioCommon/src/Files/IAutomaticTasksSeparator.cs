/*
 * Separates the automatic tasks of a project and exposes the complex task template from before and
 * from after the split.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public interface IAutomaticTasksSeparator
    {
        IComplexTaskTemplate ComplexTaskTemplateBeforeSplit { get; }

        IComplexTaskTemplate ComplexTaskTemplateAfterSplit { get; }

        void SeparateTasks(IProject project);
    }
}
