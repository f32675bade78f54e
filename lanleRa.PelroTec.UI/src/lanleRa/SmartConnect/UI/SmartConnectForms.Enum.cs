/*
 * Gives two forms fixed unsigned numbers; the default value 0 names neither form.
 */
namespace lanleRa.SmartConnect.UI
{
    enum SmartConnectForms : uint
    {
        Setup = 1,
        MapSetup = 2
    }
}
