/*
 * Reads the instance list from the application configuration. The section holds an Instances
 * collection of Instance elements, and each element is keyed by its Name. Each element supplies a
 * connection string plus the Windows domain, user and password that a client session runs under.
 * Each property reads its value through the base indexer, so the string constants must match the
 * attribute names exactly.
 */
using System.Configuration;

namespace lanleRa.PelroTec.Web.Engine.Configuration
{
    public class PelroTecInstanceSection : ConfigurationSection
    {        
        public const string SectionName = "PelroTecInstanceSection";
        private const string InstanceName = "PelroTecInstance";

        /// <summary>
        /// The collection comes from the Instances child element of the section.
        /// </summary>
        [ConfigurationProperty("Instances")] public InstanceCollection InstanceItems
        {
            get
            {
                return (InstanceCollection)base["Instances"];
            }
        }
    }
    /// <summary>
    /// Entries appear as Instance elements. GetElementKey makes Name the key of each entry.
    /// </summary>
    [ConfigurationCollection(typeof(InstanceElement), AddItemName = "Instance")]
    public class InstanceCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new InstanceElement();
        }
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((InstanceElement)element).Name;
        }
        /// <summary>
        /// Looks up an entry by its position in the collection.
        /// </summary>
        public InstanceElement this[int idx]
        {
            get
            {
                return (InstanceElement)BaseGet(idx);
            }
        }
        /// <summary>
        /// Looks up an entry by its Name key. BaseGet gives null when no entry has that name.
        /// </summary>
        public new InstanceElement this[string key]
        {
            get
            {
                return (InstanceElement)BaseGet(key);
            }
        }
    }
    public class InstanceElement : ConfigurationElement
    {
        private const string NameString = "Name";
        private const string ConnString = "ConnectionString";
        private const string Domain = "ImpersonateDomain";
        private const string Username = "ImpersonateUsername";
        private const string Password = "ImpersonatePassword";

        /// <summary>
        /// All five attributes are marked required, so the configuration system reports an error
        /// when one is missing, even though each declares an empty default.
        /// </summary>
        [ConfigurationProperty("Name", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return ((string)base[NameString]); }
            set { base[NameString] = value; }
        }
        [ConfigurationProperty("ConnectionString", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string ConnectionString
        {
            get { return ((string)base[ConnString]); }
            set { base[ConnString] = value; }
        }
        [ConfigurationProperty("ImpersonateDomain", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string ImpersonateDomain
        {
            get { return ((string)base[Domain]); }
            set { base[Domain] = value; }
        }
        [ConfigurationProperty("ImpersonateUsername", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string ImpersonateUsername
        {
            get { return ((string)base[Username]); }
            set { base[Username] = value; }
        }
        [ConfigurationProperty("ImpersonatePassword", DefaultValue = "", IsKey = false, IsRequired = true)]
        public string ImpersonatePassword
        {
            get { return ((string)base[Password]); }
            set { base[Password] = value; }
        }
    

    }
}
