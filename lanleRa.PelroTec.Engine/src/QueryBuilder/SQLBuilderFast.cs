/*
 * SQLBuilder variant that writes each line break as one space and ignores indent changes, which
 * puts the output on one line.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal class SQLBuilderFast : SQLBuilder 
  	{
        public SQLBuilderFast(UpdatablePersistent parent) : base(parent)
        {
            _newLine = " ";
        }

        protected override void DoAddIndent(double indent)
        {
        }

        protected override void DoEndIndent()
        {
        }		  
  	}
}
