/*
 * The single late-bound call that every factory-created object exposes across domains.
 */
namespace lanleRa.PelroTec.RemoteLoader
{
    public interface IRemoteInterface
    {
       object Invoke(string lcMethod, object[] parameters);
    }
}
