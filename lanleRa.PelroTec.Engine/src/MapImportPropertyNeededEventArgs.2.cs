using System;
using System.Reflection;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// The event args used to raise the MapImportPropertyNeeded
    /// event.
    /// </summary>
    public class MapImportPropertyNeededEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructors and exposed read-only, so handlers cannot change which
        /// property is requested.
        /// </summary>
        private PropertyInfo _property;
        /// <summary>
        /// Public field the handler writes to hand the value back to the raiser; it stays null when
        /// no handler supplies one, so the raiser must treat null as no value given.
        /// </summary>
        public object PropertyNeededValue = null;

        /// <summary>
        /// The property that is being requested to be instantiated
        /// </summary>
        public PropertyInfo Property
        {
            get{return _property;}
        }

        /// <summary>
        /// Initialize a new event argument.
        /// </summary>
        /// <param name="property">The property requested</param>
        public MapImportPropertyNeededEventArgs(PropertyInfo property)
        {
            _property = property;
        }

        /// <summary>
        /// Inititalize a new event argument
        /// </summary>
        /// <param name="propertyNeededValue">The instantiated property needed</param>
        /// <param name="property">The property requested</param>
        public MapImportPropertyNeededEventArgs(object propertyNeededValue, PropertyInfo property)
        {
            // Null is not checked here; the raiser decides what property to pass.
            _property = property;
            PropertyNeededValue = propertyNeededValue;
        }
    }
}
