/*
 * Distinguishes an Oracle partition clause from a subpartition clause.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public enum OraclePartitionType {Partition, SubPartition}
}
