// Stand-in for the terminology engine's catalog interop (a native host that isn't here): et_ObjectType, the types of
// catalog objects (a layout is kept as a style sheet).
namespace Garletor.MultiTerm.Catalog.Interop
{
    public enum et_ObjectType
    {
        et_OT_STYLESHEET = 1,
        et_OT_FILTER = 2,
        et_OT_INPUT_MODEL = 3,
        et_OT_IMP_DEFINITION = 4,
        et_OT_EXP_DEFINITION = 5,

        // The same types under the names callers use.
        et_OT_Stylesheet = et_OT_STYLESHEET,
        et_OBJECT_LAYOUT = et_OT_STYLESHEET,
        OT_LAYOUT = et_OT_STYLESHEET,
        etLD = et_OT_STYLESHEET,
        et_OT_Filter = et_OT_FILTER,
        et_OBJECT_FILTER = et_OT_FILTER,
        OT_FILTER = et_OT_FILTER,
        et_OT_InputModel = et_OT_INPUT_MODEL,
        et_OBJECT_INPUTMODEL = et_OT_INPUT_MODEL,
        OT_INPUT_MODEL = et_OT_INPUT_MODEL,
        et_OT_Import = et_OT_IMP_DEFINITION,
        et_OBJECT_IMPORT = et_OT_IMP_DEFINITION,
        OT_IMPORT = et_OT_IMP_DEFINITION,
        et_OT_Export = et_OT_EXP_DEFINITION,
        et_OBJECT_EXPORT = et_OT_EXP_DEFINITION,
        OT_EXPORT = et_OT_EXP_DEFINITION,
        DefinitionExports = et_OT_EXP_DEFINITION
    }
}
