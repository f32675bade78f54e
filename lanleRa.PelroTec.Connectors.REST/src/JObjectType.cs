/*
 * Ways a JSON element can be treated: as an array, object or property, or as one of two
 * header-style layouts described on the members.
 */
namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>
    /// Members take the implicit values 0 through 4 in declaration order, so inserting or
    /// reordering a member shifts the numbers of those after it.
    /// </summary>
    public enum JObjectType
    {
        /// <summary>
        /// JArray
        /// </summary>
        jarray,

        /// <summary>
        /// JObject
        /// </summary>
        jobject,

        /// <summary>
        /// JProperty
        /// </summary>
        jproperty,

        /// <summary>
        /// A list of objects that are processed like headers
        /// </summary>
        jobjectArray,

        /// <summary>
        /// object defined as a header is repeated in a defined location using varying names. Header Module Code example
        /// </summary>
        subsidiary
    }
}
