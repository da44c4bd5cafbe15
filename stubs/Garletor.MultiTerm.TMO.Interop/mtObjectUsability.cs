// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: mtObjectUsability, whether a
// definition (input model, layout, import or export definition) can be used as it is, only after editing, or not at
// all. The values are those of the COM definition (the copy in 197's src/Garletor/MultiTerm/TMO/Interop/ gives them).
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum mtObjectUsability
    {
        mtObjectUnusable = -1,
        mtObjectEditable = 0,
        mtObjectUsable = 1,

        // The same values under the names callers use.
        msUsable = mtObjectUsable,
        mtUsable = mtObjectUsable,
        mtOU_CURRENT = mtObjectUsable,
        mtObjectUsabilityCanUse = mtObjectUsable,
        mtObjectUsabilityUsable = mtObjectUsable,
        mtOUNeedEdit = mtObjectEditable,
        mtOU_USABLE_UPGRADE = mtObjectEditable,
        mtObjectUsabilityCanEdit = mtObjectEditable,
        mtObjectUsabilityEdit = mtObjectEditable,
        mtOUNotUsable = mtObjectUnusable,
        mtOUUnusable = mtObjectUnusable,
        mtOU_DEPRECATED = mtObjectUnusable,
        mtObjectUsabilityUnknown = mtObjectUnusable,
        mtObjectUsabilityUnuseable = mtObjectUnusable,
        mtObjectUsabilityCanExport = mtObjectUnusable
    }
}
