/*
 * Defines checking whether a return package can be made from the given projects, and then making
 * it.
 */
using System.Collections.Generic;
using System.Windows;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.Helpers
{
	public interface IReturnPackageHelper
	{
		bool CanCreateReturnPackage(IList<IProject> projects);
		void CreateReturnPackage(IList<IProject> projects);
	}
}
