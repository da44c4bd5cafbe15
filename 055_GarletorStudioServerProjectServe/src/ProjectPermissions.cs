/*
 * Permission identifiers kept as const strings, each prefixed "PROJ.". Because they are const,
 * their values are compiled into every calling assembly, so changing a value needs those callers
 * rebuilt or they keep the old string.
 */
namespace Garletor.StudioServer.ProjectServer.Contracts
{
    public static class ProjectPermissions
    {
        public const string ViewProject = "PROJ.view";
        public const string AddProject = "PROJ.add";
        public const string EditProject = "PROJ.edit";
        public const string DeleteProject = "PROJ.delete";
        public const string CheckOutFile = "PROJ.checkout";
        public const string CheckOutAnyFile = "PROJ.checkoutany";
        public const string UndoCheckOutFile = "PROJ.undocheckout";
        public const string AddFile = "PROJ.addfile";
        public const string AssignFiles = "PROJ.assignfiles";
        public const string ViewOtherUsers = "PROJ.viewotherusers";
        public const string ViewAllFiles = "PROJ.viewallfiles";
        public const string ChangeCurrentPhase = "PROJ.changecurrentphase";        
        public const string ChangeAnyPhase = "PROJ.changeanyphase";
    }
}
