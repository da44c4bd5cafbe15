/*
 * Declares dialogs that open a project or a package for an owner window, plus a default projects
 * location.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	public interface IFileOpener
	{
		string DefaultProjectsLocation { get; }
		FileOpenerResponse OpenProject(IWin32Window owner);
		string OpenPackage(IWin32Window owner, IList<string> packageFileFilters);
	}
}
