/*
 * Lists SQL Server versions from newest at 0 to oldest at 8, followed by Invalid at 9 and
 * NoneSelected at 10.
 */
namespace lanleRa.PelroTec.Engine
{
  /// <summary>
  /// Because a smaller number means a newer version, a check such as version &lt;= SQL2012 selects
  /// 2012 through 2017. The default is SQL2017, not NoneSelected.
  /// </summary>
  public enum MsSqlServerVersion
  {
    /// <summary>
    /// The SQL2017
    /// </summary>
    SQL2017 = 0,
    /// <summary>
    /// The SQL2016
    /// </summary>
    SQL2016 = 1,
    /// <summary>
    /// The SQL2014
    /// </summary>
    SQL2014 = 2,
    /// <summary>
    /// SQL2012 is 3, between SQL2014 and SQL2008.
    /// </summary>
    SQL2012 = 3,
    /// <summary>
    /// The SQL2008
    /// </summary>
    SQL2008 = 4,
    /// <summary>
    /// The SQL2005
    /// </summary>
    SQL2005 = 5,
    /// <summary>
    /// The SQL2000
    /// </summary>
    SQL2000 = 6,
    /// <summary>
    /// The SQL7
    /// </summary>
    SQL7 = 7,
    /// <summary>
    /// The SQL65
    /// </summary>
    SQL65 = 8,
    /// <summary>
    /// The invalid
    /// </summary>
    Invalid = 9,
    /// <summary>
    /// The none selected
    /// </summary>
    NoneSelected = 10
  }
}
