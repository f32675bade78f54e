/*
 * Written for the build: where a script template variable takes its value from (TemplateVariable, InstallTemplates).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum TemplateVariableType
    {
        Constant,
        GlobalVariable,
        MapData,
        SourceVariable,
        FreeText
    }
}
