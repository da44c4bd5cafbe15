/*
 * Changes the role of a list of project files, returns a bool and reports messages through a
 * callback that takes a message text and a MessageLevel.
 */
using System;
using System.Collections.Generic;

using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
    public interface IChangeFileTypeService
    {
        bool Change(List<IProjectFile> files, FileRole newRole, Action<string, MessageLevel> showMessage);
    }
}
