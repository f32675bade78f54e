/*
 * Written for the build: how a SQL validation field joins the previous one (TaskSqlValidation writes And or Or).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum ValidationGrouping
    {
        And,
        Or
    }
}
