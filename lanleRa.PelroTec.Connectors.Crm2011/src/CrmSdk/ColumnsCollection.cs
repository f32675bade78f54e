/*
 * Keeps an ordered list of attribute names with no repeats and copies it out as a string array for
 * the query builders.
 */
namespace lanleRa.PelroTec.Connectors.Crm2011.CrmSdk
{
    using System.Collections;

    /// <summary>
    /// Represents the class for anew Columns collection object
    /// </summary>
    public class ColumnsCollection : CollectionBase
    {
        /// <summary>
        /// Adds new column to object
        /// </summary>
        /// <param name="attributeName"></param>
        internal void AddColumn(string attributeName)
        {
            // Duplicates are skipped by string equality, which is case-sensitive, so "name" and
            // "Name" are both kept.
            if (!List.Contains(attributeName))
            {
                List.Add(attributeName);
            }
        }
        /// <summary>
        /// Converts current collection items to array
        /// </summary>
        /// <returns></returns>
        internal string[] ToStringArray()
        {
            // The array follows insertion order.
            var str = new string[List.Count];
            for (int i = 0; i < str.Length; i++)
            {
                str[i] = (string)List[i];
            }
            return str;
        }
    }
}
