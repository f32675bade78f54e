/*
 * Written for the build: the type of UserModel.Package; nothing in the repo reads or sets a
 * member of it.
 */
namespace lanleRa.PelroTec.Engine.Online
{
    public class UserPackage
    {
    }
}
