/*
 * Groups a ControlOwner loader, a root AstNode and a QueryBuilder, with no logic of its own.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal class InternalSubqueriesLoader
    {
        public ControlOwner Loader;
        public AstNode RootNode;
        public QueryBuilder QueryBuilder;
    }
}
