using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    /// <summary>
    /// Condition is satisfied when all selected files are translatable.
    /// </summary>
    public class SelectedTranslatableFileCondition : SelectedFileCondition
    {
	    /// <summary>
	    /// The method checks that every file is translatable
	    /// </summary>
	    protected override bool AreFilesSupported(IProjectFile[] files)
		{
		    // All returns true for an empty array, so with no files the outcome rests on the base
		    // class's own handling of empty input.
		    return files.All(file => file is ITranslatableFile);
		}
    }
}
