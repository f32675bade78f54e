/*
 * Written for the build: comparison of a SQL validation field (TaskSqlValidation writes = or <>).
 */
namespace lanleRa.PelroTec.Engine
{
    public enum ValidationOperator
    {
        EqualTo,
        NotEqualTo
    }
}
