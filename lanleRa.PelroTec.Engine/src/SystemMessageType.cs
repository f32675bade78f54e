/*
 * Written for the build: kind of a system or user message (SystemMessage, UserMessage).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum SystemMessageType
    {
        info,
        warning,
        error
    }
}
