/*
 * Holds SQL Server tenant connection settings as plain get/set properties over private fields,
 * with no validation and no defaults. The strings start as null and UseWindowsAuthentication
 * starts as false. The class is internal, so only its own assembly can use it.
 */
namespace lanleRa.PelroTec.Connectors.Generic
{
  class MsSqlTenant
  {
    /// <summary>
    /// Kept as free text rather than a fixed set of values, so nothing here limits what it may
    /// hold.
    /// </summary>
    private string _connectionType;
    /// <summary>
    /// Nothing here ties this flag to UserName or Password. Both keep whatever values they were
    /// given, whichever way the flag is set.
    /// </summary>
    private bool _useWindowsAuthentication;
    private string _userName;
    /// <summary>
    /// The getter returns exactly what was set; nothing in this class masks or transforms it.
    /// </summary>
    private string _password;
    private string _database;
    private string _server;

    /// <summary>
    /// Gets or sets the type of the connection.
    /// </summary>
    /// <value>
    /// The type of the connection.
    /// </value>
    public string ConnectionType
    {
      get { return _connectionType; }
      set { _connectionType = value; }
    }

    /// <summary>
    /// Gets or sets the server.
    /// </summary>
    /// <value>
    /// The server.
    /// </value>
    public string Server
    {
      get { return _server; }
      set { _server = value; }
    }


    /// <summary>
    /// Gets or sets a value indicating whether [use windows authentication].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [use windows authentication]; otherwise, <c>false</c>.
    /// </value>
    public bool UseWindowsAuthentication
    {
      get { return _useWindowsAuthentication; }
      set { _useWindowsAuthentication = value; }
    }

    /// <summary>
    /// Gets or sets the name of the user.
    /// </summary>
    /// <value>
    /// The name of the user.
    /// </value>
    public string UserName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    /// <summary>
    /// Gets or sets the password.
    /// </summary>
    /// <value>
    /// The password.
    /// </value>
    public string Password
    {
      get { return _password; }
      set { _password = value; }
    }

    /// <summary>
    /// Gets or sets the database.
    /// </summary>
    /// <value>
    /// The database.
    /// </value>
    public string Database
    {
      get { return _database; }
      set { _database = value; }
    }
  }
}
