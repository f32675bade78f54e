/*
 * Holds one filter condition as plain data: field name, type and value, the comparison or function
 * kind, how it joins with other conditions, and a sequence number. The class defines no behaviour.
 */
namespace lanleRa.PelroTec.Engine
{
    internal class OdataFilterField
    {
        public Joins Join { get; set; }

        public string FieldName { get; set; }

        public string FieldType { get; set; }

        public string FieldValue { get; set; }

        /// <summary>
        /// Defaults to Equal, the enum's zero value; Join likewise defaults to And.
        /// </summary>
        public Definitions Definition { get; set; }

        public int SequenceNumber { get; set; }

        public enum Definitions
        {
            Equal,
            LessThan,
            GreaterThan,
            LessThanEqual,
            GreaterThanEqual,
            NotEqual,
            StartsWith,
            EndsWith,
            Substring,
            SubstringOf,
            ToLower,
            ToUpper,
            Trim,
            Concat,
            Day,
            Month,
            Year,
            Hour,
            Minute,
            Second,
            Round,
            Floor,
            Ceiling
        }

        public enum Joins
        {
            And,
            Or
        }
    }
}
