/*
 * Maps each server FileRole value onto the model's ProjectFileRole member of the same name, so
 * server file roles can be handed to model code.
 */
using System;

namespace Garletor.ProjectApi.Server
{
    public static class FileRoleExtension
    {
        public static Model.ProjectFileRole ToServerProjectFileRole(this FileRole fileRole)
        {
            switch (fileRole)
            {
                case FileRole.Unknown:
                    return Model.ProjectFileRole.Unknown;
                case FileRole.Translatable:
                    return Model.ProjectFileRole.Translatable;
                case FileRole.Reference:
                    return Model.ProjectFileRole.Reference;
                case FileRole.Localizable:
                    return Model.ProjectFileRole.Localizable;
                case FileRole.Auxiliary:
                    return Model.ProjectFileRole.Auxiliary;
                // Any other value, such as an integer cast to FileRole that matches no member,
                // throws ArgumentOutOfRangeException naming fileRole; a FileRole member added
                // later must get a case here or it fails the same way.
                default:
                    throw new ArgumentOutOfRangeException("fileRole");
            }
        }
    }
}
