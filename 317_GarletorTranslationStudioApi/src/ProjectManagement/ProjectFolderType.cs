/*
 * Lists the kinds of project folder as a flags enum.
 */
using System;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// The values are implicit, so Project is 0, Task is 1 and Virtual is 2. Task | Virtual gives
    /// 3, and Project adds no bit.
    /// </summary>
    [Flags]
    public enum ProjectFolderType { Project, Task, Virtual }
} 
