/*
 * Base for a single collection entry that remembers the collection owning it and offers an empty
 * XML loading hook for subclasses to fill.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    using System.Xml;
    using System.Reflection.Emit;
    using System.Data.Common;

    public class MetadataCollectionItemBase : MetadataBase
    {
        private MetadataCollectionBase _collection;
        public MetadataCollectionBase Collection
        {
            get { return _collection; }
        }
        public MetadataCollectionItemBase(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext)
        {
            // The parent must be a MetadataCollectionBase or null, or the cast throws.
            _collection = (MetadataCollectionBase)parent;
        }
        internal virtual void LoadFromXMLNode(XmlElement iNode)
        {
        }
    }
}
