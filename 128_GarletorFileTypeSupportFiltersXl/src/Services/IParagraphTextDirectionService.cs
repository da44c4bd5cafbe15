/*
 * Works out the text direction of a unit's source and its target separately, and returns the
 * framework's Direction value for each.
 */
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IParagraphTextDirectionService
    {
        Direction DetermineSourceTextDirection(Unit unit);

        Direction DetermineTargetTextDirection(Unit unit);
    }
}
