/*
 * Keeps the configured filter elements as an add/remove/clear map keyed by each element's Name, so
 * a filter can be fetched by position or by name; the map type lets configuration files add
 * entries, remove them by key, or clear them.
 */
using System;
using System.Configuration;

namespace lanleRa.PelroTec.Wcf.Library.Security.IPFilter.Configuration
{
    public class FilterConfigurationCollection : ConfigurationElementCollection
    {
        public FilterConfiguration this[Int32 index]
        {
            get { return BaseGet(index) as FilterConfiguration; }
        }

        /// <summary>
        /// An unknown name yields null rather than throwing.
        /// </summary>
        public FilterConfiguration this[string name]
        {
            get { return BaseGet(name) as FilterConfiguration; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new FilterConfiguration();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return (element as FilterConfiguration).Name;
        }
    }
}
