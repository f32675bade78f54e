/*
 * Finds real-time data sources by asking the loaded connectors for their data-source descriptions
 * and, for a chosen description, filtering the stored RealTimeDataSourceBase entities.
 * GetRealTimeDataSourceTypes keeps descriptions whose Type is RealTimeDataSourceBase or a subclass.
 * GetRealTimeDataSourcesByType picks one description by name, then keeps the stored entities whose
 * runtime type equals that description's Type.
 */
using lanleRa.PelroTec.Engine.Entities;
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.Online
{
    public static class OnlineDataSourceHelper
    {
        #region enums

        public enum DataSourceType
        {
            Bulk,
            Change,
            Realtime
        }

        #endregion

        public static IList<ConnectorDataSource> GetRealTimeDataSourceTypes()
        {
            IList<ConnectorDataSource> list = new List<ConnectorDataSource>();
            foreach (ConnectorDataSource source in SessionFactory.GetConnectors().AllDataSources())
            {
                // RealTimeDataSourceBase is abstract, so descriptions of its subclasses are added.
                if (typeof(RealTimeDataSourceBase).IsAssignableFrom(source.Type))
                {
                    list.Add(source);
                }
            }
            return list;
        }

        public static IList<RealTimeDataSourceBase> GetRealTimeDataSourcesByType(string name)
        {
            IList<RealTimeDataSourceBase> list = new List<RealTimeDataSourceBase>();
            ConnectorDataSource dataSource = null;
            foreach (ConnectorDataSource source in SessionFactory.GetConnectors().AllDataSources())
            {
                // When several descriptions match the name, the last one wins. If none matches,
                // dataSource stays null and an empty list is returned.
                if (source.Name == name && typeof(RealTimeDataSourceBase).IsAssignableFrom(source.Type) && source.Type.BaseType != typeof(RealTimeDataSourceAssociationBase))
                {
                    dataSource = source;
                }
            }
            if(dataSource != null)
            {
                IList<RealTimeDataSourceBase> items = EntityBase.GetList<RealTimeDataSourceBase>();
                foreach(RealTimeDataSourceBase ds in items)
                {
                    // The runtime-type comparison is exact, so subclasses of the chosen type are
                    // left out.
                    if(ds.GetType() == dataSource.Type)
                    {
                        list.Add(ds);
                    }
                }
            }

            return list;
        }
    }
}
