/*
 * Languages a script can be written in: csharp or visualbasic.
 */
namespace lanleRa.PelroTec.Connectors.REST
{
    public enum ScriptOption
    {
        csharp,
        visualbasic
    }
}
