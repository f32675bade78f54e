/*
 * Base for metadata objects that sit in the UpdatablePersistent parent tree, each carrying a SQL
 * context and an untyped Data payload. Clone builds a new instance of the same runtime type
 * through FastConstructor, then copies state into it with the virtual Assign, so each subclass
 * extends Assign for its own fields. FastConstructor compiles one constructor delegate per type
 * and keeps it in Helpers.MetadataTypesCache for later calls.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Reflection.Emit;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class MetadataBase : UpdatablePersistent
    {
        protected BaseSQLContext fSQLContext;

        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        public Object Data;

        public MetadataBase(MetadataBase parent, BaseSQLContext sqlContext) : base(parent)
        {
            fSQLContext = sqlContext;
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        virtual internal XmlElement GetXMLNode(XmlDocument doc, String nodeName)
        {
            return doc.CreateElement(nodeName);
        }

        public override void Assign(object source)
        {
            // Only the Data reference is copied at this level. EndUpdate sits in finally, so the
            // update bracket closes even if the copy throws.
            if (source is MetadataBase)
            {
                BeginUpdate();
                try
                {
                    this.Data = ((MetadataBase)source).Data;
                    NotifyUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
                base.Assign(source);
        }

        public static MetadataBase FastConstructor(System.Type type, MetadataBase parent, BaseSQLContext context)
        {
            if (Helpers.MetadataTypesCache.ContainsKey(type))
            {
                MetadataBaseDelegate constructor = Helpers.MetadataTypesCache[type];
                return constructor(parent, context);
            }
            // The emitted method passes its two arguments unchanged to the type's (MetadataBase,
            // BaseSQLContext) constructor and returns the new object. The final true skips
            // visibility checks, so non-public constructors can be reached.
            DynamicMethod dynamicMethod = new DynamicMethod("FastConstructor", type, new Type[] { typeof(MetadataBase), typeof(BaseSQLContext)}, typeof(MetadataBase).Module, true);
            ILGenerator ilGenerator = dynamicMethod.GetILGenerator();
            ilGenerator.Emit(OpCodes.Nop);
            ilGenerator.Emit(OpCodes.Ldarg_0);
            ilGenerator.Emit(OpCodes.Ldarg_1); 
            ilGenerator.Emit(OpCodes.Newobj, type.GetConstructor(new Type[]{typeof(MetadataBase), typeof(BaseSQLContext)}));
            ilGenerator.Emit(OpCodes.Ret);
            MetadataBaseDelegate outConstructor = (MetadataBaseDelegate)dynamicMethod.CreateDelegate(typeof(MetadataBaseDelegate));
            Helpers.MetadataTypesCache.Add(type, outConstructor);
            return outConstructor(parent, context);
        }

        public MetadataBase Clone(MetadataBase newParent, BaseSQLContext sqlContext)
        {
            // The copy has the runtime type of this object, not MetadataBase, so the subclass's
            // own Assign override fills it.
            MetadataBase res = MetadataBase.FastConstructor(this.GetType(), newParent, sqlContext);
            res.Assign(this);
            return res;
        }
    }
}
