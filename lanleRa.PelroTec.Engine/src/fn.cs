/*
 * A flat set of static helpers, each tagged with a FunctionAttribute description, that map one
 * source value to another: text slicing and cleaning, number rounding and base conversion, date
 * parts and day-count serials, and file-path pieces. Several helpers are built on others, so
 * changing one changes its callers. The serial-date helpers share DAYSBETWEENDATES and TODATE, the
 * base conversions share MOD, DEC2OCT, HEX2DEC and OCT2DEC, the rounding helpers use RAISE, and
 * USPHONENUMBERFORMAT uses STRIPPHONENUMBER. Only the two account-number helpers touch a database.
 * Each opens its own connection and turns every failure into a return value rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace lanleRa.PelroTec.Engine
{
    public class fn
    {
        /// <summary>
        /// Shared by FORMATACCOUNTNUMBER and FORMATACCOUNTNUMBERSTRING, which open a fresh
        /// connection with it on every call. Their queries name the TWO and DYNAMICS databases
        /// explicitly, so the catalog in this string does not decide which tables they read.
        /// </summary>
        private const string SqlConnectionString = "Data Source=sqlserver.example\\DYNAMICS;Initial Catalog=TWO;User=sa;Password=<password>;";

        [FunctionAttribute("Returns the absolute value of a decimal.")]
        public static decimal ABS(decimal NumericSourceValue)
        {

            return Math.Abs(NumericSourceValue);
        }

        /// <summary>
        /// Returns the nearest multiple of Multiple_Ammount at or above the value. For example,
        /// CEILING(12, 5) returns 15, CEILING(0, 5) returns 0 and CEILING(-7, 5) returns -5. A zero
        /// Multiple_Ammount throws DivideByZeroException.
        /// </summary>
        [FunctionAttribute("Rounds a number up to the nearest multiple of a specified significance.")]
        public static decimal CEILING(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            return Math.Ceiling(NumericSourceField / Multiple_Ammount) * Multiple_Ammount;
        }


        /// <summary>
        /// Convert.ToChar treats the int as a UTF-16 code unit, so 65 gives 'A'. Values outside 0
        /// to 65535 throw OverflowException.
        /// </summary>
        [FunctionAttribute("Returns a character that corresponds to the supplied ASCII code.")]
        public static char CHARACTER(int NumericSourceField)
        {
            return Convert.ToChar(NumericSourceField);
        }

        /// <summary>
        /// The one-character substring is converted to a char, which widens implicitly to its
        /// UTF-16 code, so "Apple" gives 65. An empty string makes Substring throw.
        /// </summary>
        [FunctionAttribute("Returns a numeric code representing the first character of the supplied string.")]
        public static int CODE(string SourceField)
        {
            return Convert.ToChar(SourceField.Substring(0,1));
        }

        [FunctionAttribute("Returns the computer name.")]
        public static string COMPUTERNAME()
        {
            return System.Environment.MachineName.ToString();
        }

        /// <summary>
        /// String concatenation treats a null argument as empty text.
        /// </summary>
        [FunctionAttribute("Joins two text strings into one string.")]
        public static string CONCATENATE2(string Text1, string text2)
        {
            return Text1 + text2;
        } 

        [FunctionAttribute("Joins three text strings into one string.")]
        public static string CONCATENATE3(string Text1, string text2, string text3)
        {
            return Text1 + text2 + text3;
        }

        /// <summary>
        /// ToUniversalTime first shifts a Local or Unspecified value to UTC using this machine's
        /// time zone and leaves a Utc value as it is. FromUTCOffset hours are then added, so an
        /// offset of -5 moves the UTC result five hours back.
        /// </summary>
        [FunctionAttribute("Converts the date to a different time zone according to standard UTC offsets." )]
        public static DateTime CONVERTDATETIME(DateTime date, int FromUTCOffset)
        {
            return date.ToUniversalTime().AddHours(Convert.ToDouble(FromUTCOffset));
        }

        /// <summary>
        /// Returns local time including the time of day; GPDATE drops the time part.
        /// </summary>
        [FunctionAttribute("Gets the current date.")]
        public static DateTime CURRENTDATE()
        {
            DateTime val = DateTime.Now;

            return val;
        }

        /// <summary>
        /// ToOADate gives the OLE Automation day number with the time as a fraction.
        /// Convert.ToInt32 rounds that to the nearest integer, with halves going to the even
        /// number, so a time of exactly noon can round either way. This count has a different
        /// origin from TOSERIAL, so the two results are not interchangeable.
        /// </summary>
        [FunctionAttribute("Converts date to Julian date.")]
        public static int DATE2JULIANDATE(DateTime date)
        {
            return Convert.ToInt32(date.ToOADate());
        }

        /// <summary>
        /// Uses TOSERIAL, so the result counts whole days from the 1900 base date, not the OLE
        /// Automation number that DATE2JULIANDATE returns.
        /// </summary>
        [FunctionAttribute("Converts date to Julian date.")]
        public static int TODAY()
        {
            return TOSERIAL( DateTime.Now);
        }

        /// <summary>
        /// Days may be fractional or negative. AddDays throws ArgumentOutOfRangeException if the
        /// result falls outside the DateTime range.
        /// </summary>
        [FunctionAttribute("Adds a number of days to supplied date.")]
        public static DateTime DAYADD(DateTime Date, double Days)
        {
            return Date.AddDays(Days);
        }

        [FunctionAttribute("Returns the number of days in the supplied date.")]
        public static int DAYOFYEAR(DateTime date)
        {
            return date.DayOfYear;
        }

        [FunctionAttribute("Returns the days in specified date.")]
        public static int DAYPART(DateTime date)
        {
            return date.Day;
        }

        /// <summary>
        /// Each date becomes year * 360 + month * 30 + day and the two are subtracted. For example,
        /// 15 January and 1 March of one year give 46, and 30 December to 30 January of the next
        /// year gives 30. The result is negative when date2 is earlier than date1.
        /// </summary>
        [FunctionAttribute("Returns the number of days between two dates based on a 360-day year (twelve 30-day months)")]
        public static int DAYS360(DateTime date1, DateTime date2)
        {
            int date1Days = date1.Year * 360 + date1.Month * 30 + date1.Day;
            int date2Days = date2.Year * 360 + date2.Month * 30 + date2.Day;

            return date2Days - date1Days;
        }

        /// <summary>
        /// TimeSpan.Days keeps only whole days, truncating toward zero, so a gap of 1 day 23 hours
        /// gives 1. A date2 earlier than date1 gives a negative count. TOSERIAL, TOSERIALSTRING and
        /// TODAY all rely on this.
        /// </summary>
        [FunctionAttribute("Returns the number of days between dates.")]
        public static int DAYSBETWEENDATES(DateTime date1, DateTime date2)
        {
            TimeSpan date = date2 - date1;
            return date.Days;
        }

        /// <summary>
        /// Parses the text as a 32-bit int and writes it in lowercase hex, so "255" gives "ff" and
        /// "-1" gives the two's-complement "ffffffff". Any parse failure, including null, empty or
        /// out-of-range text, returns "0".
        /// </summary>
        [FunctionAttribute("Converts a decimal number to hexadecimal number.")]
        public static string DEC2HEX(string decimalNumber)
        {
            try
            {
                int decValue = int.Parse(decimalNumber);
                return decValue.ToString("x");
            }
            catch
            {
                return "0";
           }
        }

        /// <summary>
        /// Splits the number into a remainder by 8 (through MOD) and a quotient, then converts the
        /// quotient the same way and writes it before the remainder. For example, 10 gives 12, 26
        /// gives 32 and 64 gives 100.
        /// </summary>
        [FunctionAttribute("Converts a decimal number to octal number.")]
        public static decimal DEC2OCT(decimal decimalNumber)
        {
            if (decimalNumber < 8) return decimalNumber;
            decimal decVal = MOD(decimalNumber, 8);
            return 10 * DEC2OCT((decimalNumber - decVal) / 8) + decVal;
        }

        /// <summary>
        /// Math.Round on a decimal uses banker's rounding, so 2.345 to 2 places gives "$2.34". The
        /// number is formatted with the current culture, so the decimal separator can vary, and no
        /// thousands separators are added.
        /// </summary>
        [FunctionAttribute("Converts number to dollar amount and rounds to specified number of places.")]
        public static string DOLLAR(decimal number, int Decimal_Places)
        {
            return "$" +  Math.Round(number,Decimal_Places);

        }

        /// <summary>
        /// Seconds and smaller units are dropped: 1 day 2 hours 30 minutes 59 seconds gives 1440 +
        /// 120 + 30 = 1590. For a negative span all three components are negative, so the sum is
        /// negative too.
        /// </summary>
        [FunctionAttribute("Converts a timespan to minutes.")]
        public static int DURATIONTOMINUTES(TimeSpan span)
        {
            return span.Minutes + 60 * span.Hours + 1440 * span.Days;
        }

        /// <summary>
        /// The string == operator compares ordinally and case-sensitively. Two nulls compare equal,
        /// while a null and a non-null string do not.
        /// </summary>
        [FunctionAttribute("Compares two strings for equality.  Comparison is case-sensitive.")]
        public static bool EXACTSTRINGCOMPARISON(string string1, string string2)
        {
            if (string1 == string2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [FunctionAttribute("Returns false. Function requires trailing parenthesis.")]
        public static bool FALSE()
        {
            return false;
        }

        /// <summary>
        /// Path.GetExtension includes the dot, so "in.csv" gives ".csv". It returns an empty string
        /// when there is no extension and null for null input.
        /// </summary>
        [FunctionAttribute("Returns the extension of specified file.")]
        public static string FILEEXTENSION(string SourceField)
        {
            return Path.GetExtension(SourceField);
        }

        /// <summary>
        /// Only the directory part and the last extension are removed, so a path ending in
        /// "\in.csv" gives "in" and "a.tar.gz" gives "a.tar".
        /// </summary>
        [FunctionAttribute("Returns the name of specified file.")]
        public static string FILENAME(string SourceField)
        {
            return Path.GetFileNameWithoutExtension(SourceField);
        }

        /// <summary>
        /// Returns everything before the last directory separator. The result is null when the
        /// input is a root such as "C:\" or is null.
        /// </summary>
        [FunctionAttribute("Returns the path of specified file.")]
        public static string FILEPATH(string SourceField)
        {
            return Path.GetDirectoryName(SourceField);
        }

        /// <summary>
        /// Returns the zero-based IndexOf position, and -1 when the text is absent, so a match at
        /// the very start (0) differs from no match. SEARCH returns one-based positions instead. A
        /// null argument throws.
        /// </summary>
        [FunctionAttribute("Returns first character position where a string first occurs within another string.  Search is case-sensitive.")]
        public static int FIND(string SourceField, string Search_Text)
        {
            if (SourceField.Contains(Search_Text))
            {
                return SourceField.IndexOf(Search_Text);

            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// Rounds with banker's rounding, and ToString then keeps only the scale the decimal
        /// actually carries. FIXED(2.5, 2) therefore gives "2.5" without padding zeros, and the
        /// separator follows the current culture.
        /// </summary>
        [FunctionAttribute("Rounds a number to the supplied precision, formats the number in decimal format, and returns the result as text.")]
        public static string FIXED(decimal Number, int Round_amt)
        {
            return Math.Round(Number, Round_amt).ToString();
        }

        /// <summary>
        /// Steps up in multiples and returns the step before the one that passed the value, so
        /// FLOOR(12, 5) goes 5, 10, 15 and returns 10, and FLOOR(10, 5) returns 10. A value below
        /// Multiple_Ammount returns 0. A zero Multiple_Ammount throws DivideByZeroException, as in
        /// CEILING.
        /// </summary>
        [FunctionAttribute("Rounds a number down to the nearest multiple of a specified significance.")]
        public static decimal FLOOR(decimal NumericSourceField, decimal Multiple_Ammount)
        {
            if (Multiple_Ammount == 0) throw new DivideByZeroException();
            decimal result = Multiple_Ammount;
            while (result <= NumericSourceField) result += Multiple_Ammount;
            return result - Multiple_Ammount;
        }

        /// <summary>
        /// Format_Patturn is a composite format string that refers to {0}; for example, "{0:N2}"
        /// applied to 1234.5 gives "1,234.50" under an English culture. A malformed pattern throws
        /// FormatException.
        /// </summary>
        [FunctionAttribute("Returns a string formatted according to instructions contained in a format expression.")]
        public static string FORMAT(decimal NumericSourceField, string Format_Patturn)
        {
            return string.Format(Format_Patturn, NumericSourceField);
        }

        /// <summary>
        /// Looks up the row whose ACTNUMST equals the text exactly as given and returns its
        /// ACTINDX, taking the first row that matches. No match, a connection failure and any other
        /// exception all return 0.
        /// </summary>
        [FunctionAttribute("Gets the account index from the supplied account number in table TWO..GL00105.")]
        public static int FORMATACCOUNTNUMBER(string Account_Number)
        {
            

            try
            {
                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    //open the connection
                    conn.Open();

                    SqlCommand GP = new SqlCommand("select * from TWO..GL00105 where ACTNUMST=@ActNumSt", conn);
                    // A null account number is sent as an empty string, because a parameter whose
                    // value is null is not sent to the server at all.
                    GP.Parameters.AddWithValue("@ActNumSt", (object)Account_Number ?? string.Empty);
                    SqlDataReader readData = GP.ExecuteReader();

                    while (readData.Read())
                    {
                        // Returning inside the loop reads only the first row; leaving the using
                        // block disposes the connection.
                        return Convert.ToInt32( readData["ACTINDX"]);
                    }
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Splits a raw account number into segments and joins them with the company's separator.
        /// The segment count is the number of rows in TWO..SY00300, and each segment's length is
        /// read by segment number 1 to N. The separator comes from DYNAMICS..SY01500 for the
        /// INTERID equal to Database. For example, lengths 3, 4 and 2 with separator "-" turn
        /// "100123401" into "100-1234-01". No exception escapes; each becomes a message chosen by
        /// how far the work got.
        /// </summary>
        [FunctionAttribute("Formats a given account number into the correct company string.")]
        public static string FORMATACCOUNTNUMBERSTRING(string Account_Number, string Database)
        {
            // Stage counter read by the catch block, raised after each step succeeds. Its value
            // when an exception occurs tells which step failed: 0 connect, 1 count segments, 2
            // read lengths, 3 read separator, 4 build the string.
            int GP_Connection = 0;

            try
            {
                using (SqlConnection conn = new SqlConnection(SqlConnectionString))
                {
                    //open the connection
                    conn.Open();

                    GP_Connection++; //below here Cant fail

                    int NumSections = 0;

                    // Only the number of rows is used here, not the segment numbers themselves.
                    // The per-segment queries below therefore expect the numbers to run 1, 2, … up
                    // to that count.
                    SqlCommand GP = new SqlCommand("select SGMTNUMB from TWO..SY00300", conn);
                    SqlDataReader readData = GP.ExecuteReader();

                    while (readData.Read())
                    {
                        NumSections++;
                    }
                    // Each reader is closed before the next command runs on the same connection. A
                    // connection allows only one open reader at a time unless multiple active
                    // result sets are enabled.
                    readData.Close();

                    GP_Connection++; //below here Cant Fail

                    int[] numsections = new int[NumSections];

                    for (int i = 0; i < NumSections; i++)
                    {
                        GP = new SqlCommand("select LOFSGMNT from TWO..SY00300 where SGMTNUMB =" + (i + 1), conn);
                        readData = GP.ExecuteReader();


                        // If no row matches a segment number, that length stays 0; if several rows
                        // match, the last one read wins.
                        while (readData.Read())
                        {
                            numsections[i] = Convert.ToInt32(readData["LOFSGMNT"]);
                        }
                        readData.Close();
                    }

                    GP_Connection++; //below here wont fail

                    string seperator = "";

                    GP = new SqlCommand("select ACSEGSEP from DYNAMICS..SY01500 where INTERID=@InterId", conn);
                    GP.Parameters.AddWithValue("@InterId", (object)Database ?? string.Empty);
                    readData = GP.ExecuteReader();

                    while (readData.Read())
                    {
                        seperator = Convert.ToString(readData["ACSEGSEP"]);
                    }
                    readData.Close();
                    // An empty separator is turned into an exception so that the catch reports the
                    // stage-3 message. This happens whether no row matched Database or the stored
                    // value was empty.
                    if (seperator == "")
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    GP_Connection++; //below here wont fail

                    string Final = "";
                    int index = 0;

                    // Cuts consecutive slices of the configured lengths, each followed by the
                    // separator. An account number shorter than the total, or a null one, makes
                    // this throw, which ends in the stage-4 message.
                    for (int i = 0; i < NumSections; i++)
                    {
                        Final += Account_Number.Substring(index, numsections[i]) + seperator;
                        index += numsections[i];
                    }

                    // A longer account number would leave characters unused, so the input length
                    // must equal the sum of the segment lengths exactly.
                    if (index != Account_Number.Length)
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    GP_Connection++; //past here wont fail
                    // Drops the separator that was appended after the last segment.
                    return Final.Substring(0, Final.Length - seperator.Length);
                }
            }
            catch (Exception ex)
            {
                switch (GP_Connection)
                {
                    case 0:
                        return "Error:  Error connecting to Database.";
                    case 1:
                        return "Error:  Error finding number of sections to separate Account Number into.";
                    case 2:
                        return "Error:  Error finding character length of Account Number sections.";
                    case 3:
                        return "Error:  Error finding character used to separate sections.  Verify Database Name.";
                    case 4:
                        return "Error:  Error creating final Account Number.  Verify correct account number";
                    // An exception after the final increment reaches this default branch and
                    // returns its own message.
                    default:
                        return ex.Message;
                }
            }
        }

        /// <summary>
        /// Keeps year, month and day and sets the time to midnight, dropping milliseconds too. The
        /// result's Kind is Unspecified whatever the input's Kind was.
        /// </summary>
        [FunctionAttribute("Given a datetime, returns the date portion only, with time set to 12:00 AM, as required by Microsoft Dynamics GP.")]
        public static DateTime GPDATE(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day,0,0,0);  
        }

        /// <summary>
        /// Puts the hour, minute and second on the fixed 1900-01-01 date. Milliseconds are dropped
        /// and the Kind is Unspecified.
        /// </summary>
        [FunctionAttribute("Given a datetime, returns the time portion only, with date set to 1900 01 01, as required by Microsoft Dynamics GP.")]
        public static DateTime GPTIME(DateTime date)
        {
            return new DateTime(1900, 1, 1, date.Hour, date.Minute, date.Second);
        }
        /// <summary>
        /// Convert.ToInt32 with base 16 accepts an optional 0x prefix and either letter case, and
        /// reads the text as a 32-bit two's-complement pattern. So "FF" gives 255 but "FFFFFFFF"
        /// gives -1. More than eight digits throws OverflowException, and a non-hex character
        /// throws FormatException.
        /// </summary>
        [FunctionAttribute("Converts a hexadecimal number to decimal.")]
        public static decimal HEX2DEC(string Hex_Number)
        {
            return decimal.Parse(Convert.ToInt32(Hex_Number, 16).ToString());
        }
        /// <summary>
        /// Goes from hex to decimal through HEX2DEC and then through DEC2OCT, so "1A" becomes 26
        /// and then 32.
        /// </summary>
        [FunctionAttribute("Converts a hexadecimal number to octal.")]
        public static string HEX2OCT(string Hex_Number)
        {
            return DEC2OCT(Convert.ToDecimal(HEX2DEC(Hex_Number))).ToString();
        }

        [FunctionAttribute("Returns the hour component of the specified time in 24-hour format.")]
        public static int HOUR(DateTime date)
        {
            return date.Hour;
        }

        /// <summary>
        /// Math.Round on a decimal rounds halves to the even neighbour, so 2.5 gives 2 and 3.5
        /// gives 4.
        /// </summary>
        [FunctionAttribute("Rounds the specified number to the nearest integer.")]
        public static decimal INT(decimal NumericalSourceField)
        {
            return Math.Round(NumericalSourceField, 0);
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture, so the same text can pass on one
        /// machine and fail on another. A null string converts to DateTime.MinValue without
        /// throwing and therefore counts as a date.
        /// </summary>
        [FunctionAttribute("Returns a boolean value indicating whether the expression can be converted to a date.")]
        public static bool ISDATE(string date)
        {
            try
            {
                Convert.ToDateTime(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Trim removes any Unicode whitespace, not just spaces, so tabs and line breaks also count
        /// as empty. A null argument throws NullReferenceException.
        /// </summary>
        [FunctionAttribute("Returns true if value is of zero length or all spaces.")]
        public static bool ISEMPTY(string SourceField)
        {
            SourceField = SourceField.Trim();
            if (SourceField.Length < 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the text that NA() returns.
        /// </summary>
        [FunctionAttribute("Determines if the specified expression is not available (N/A).")]
        public static bool ISNA(string Expression)
        {
            if (Expression == "N/A")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Double.TryParse uses the current culture with float and thousands styles, so "1,000",
        /// "1e3" and the culture's NaN symbol all pass. A null argument throws on Trim.
        /// </summary>
        [FunctionAttribute("Tells if the string is numeric.")]
        public static bool ISNUMERIC(string SourceField)
        {
            SourceField = SourceField.Trim();
            double num;
            if (Double.TryParse(SourceField, out num))
            {
                return true;
            }
            return false;
        }

        [FunctionAttribute("Determines whether the specified number is positive.")]
        public static bool ISPOSITIVE(decimal NumericSourceField)
        {
            if (NumericSourceField > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the runtime type's full name, so only an actual string passes, not objects that
        /// merely convert to text. A null argument throws because GetType is called on it.
        /// </summary>
        [FunctionAttribute("Determines whether the specified object is a string.")]
        public static bool ISSTRING(Object SourceField)
        {
            if (SourceField.GetType().ToString() == "System.String")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A count larger than the string is clamped to its length, so LEFT("abc", 5) gives "abc".
        /// A negative count or a null string throws.
        /// </summary>
        [FunctionAttribute("Returns the Left-most characters.")]
        public static string LEFT(string SourceField, int Num_Chars)
        {
            if(Num_Chars > SourceField.Length)
            {
                Num_Chars = Convert.ToInt16(SourceField.Length);
            }

            return SourceField.Substring(0, Num_Chars);

        }

        /// <summary>
        /// Same result as LENGTH; a null argument throws.
        /// </summary>
        [FunctionAttribute("Returns the number of characters in the supplied string.")]
        public static int LEN(string SourceField)
        {
            return SourceField.Length;
        }

        [FunctionAttribute("Returns the number of characters of the supplied string.")]
        public static int LENGTH(string SourceField)
        {
            return SourceField.Length;
        }

        /// <summary>
        /// A value of Kind Utc is returned unchanged, and one of Kind Unspecified is treated as
        /// local time.
        /// </summary>
        [FunctionAttribute("Converts the specified DateTime from the local timezone to UTC time,using the current windows Date & Time settings.")]
        public static DateTime LOCAL2UTC(DateTime date)
        {
            return date.ToUniversalTime();
        }

        /// <summary>
        /// ToLower uses the current culture, so the result for some letters depends on the
        /// machine's culture.
        /// </summary>
        [FunctionAttribute("Changes the characters in the specified string to lowercase characters. Numeric characters in the string are not changed.")]
        public static string LOWER(string SourceField)
        {
            return SourceField.ToLower();
        }

        [FunctionAttribute("Returns the minute of the specified date.")]
        public static int MINUTE(DateTime Date)
        {
            return Date.Minute;
        }

        /// <summary>
        /// Adds Devisor repeatedly until the running total passes the number, then subtracts the
        /// last whole multiple. For example, MOD(17, 5) runs 5, 10, 15, 20 and returns 17 - 15 = 2.
        /// The number of loop passes grows with number / Devisor. A zero Devisor throws
        /// DivideByZeroException.
        /// </summary>
        [FunctionAttribute("Returns the remainder after dividing a number by a specified divisor.")]
        public static decimal MOD(decimal NumericSourceField, decimal Devisor)
        {
            if (Devisor == 0) throw new DivideByZeroException();
            // Number Of devisors in the Number:
            decimal NumOfdevisors = Devisor;
            while (NumOfdevisors <= NumericSourceField) NumOfdevisors += Devisor;
            return Convert.ToDecimal(NumericSourceField - (NumOfdevisors - Devisor));
        }

        /// <summary>
        /// Builds a new DateTime, so the time of day is dropped as well as the day moved to the
        /// month's last day. Any day in a leap-year February gives the 29th.
        /// </summary>
        [FunctionAttribute("Gets the date for the last day of the month.")]
        public static DateTime LASTDAYOFMONTH(DateTime Date)
        {
            int numOfDaysInTheMonth = DateTime.DaysInMonth(Date.Year, Date.Month);
            return new DateTime(Date.Year, Date.Month, numOfDaysInTheMonth);
        }

        /// <summary>
        /// AddMonths clamps the day to the target month's length, so adding one month to the 31st
        /// lands on the 30th when the next month has 30 days.
        /// </summary>
        [FunctionAttribute("Add number of months to date.")]
        public static DateTime MONTHADD(DateTime date, int Months)
        {
            return date.AddMonths(Months);
        }

        /// <summary>
        /// Both tables leave index 0 empty so that DateTime.Month (1 to 12) indexes them directly.
        /// Only the exact text "T" selects the short form; any other value, including "t" or null,
        /// gives the full name. "Sept" is the only four-letter short form.
        /// </summary>
        [FunctionAttribute("Returns the name of the specified month with or without abbreviation.  Abbreviate values are T or F.")]
        public static string MONTHNAME(DateTime  Date, string Abbreviate_T_F)
        {
            string[] MonthNames = new string[13];
            MonthNames[1] = "January";
            MonthNames[2] = "February";
            MonthNames[3] = "March";
            MonthNames[4] = "April";
            MonthNames[5] = "May";
            MonthNames[6] = "June";
            MonthNames[7] = "July";
            MonthNames[8] = "August";
            MonthNames[9] = "September";
            MonthNames[10] = "October";
            MonthNames[11] = "November";
            MonthNames[12] = "December";




            string[] Abbreviate = new string[13];
            Abbreviate[1] = "Jan";
            Abbreviate[2] = "Feb";
            Abbreviate[3] = "Mar";
            Abbreviate[4] = "Apr";
            Abbreviate[5] = "May";
            Abbreviate[6] = "Jun";
            Abbreviate[7] = "Jul";
            Abbreviate[8] = "Aug";
            Abbreviate[9] = "Sept";
            Abbreviate[10] = "Oct";
            Abbreviate[11] = "Nov";
            Abbreviate[12] = "Dec";

            if (Abbreviate_T_F == "T")
            {
                return Abbreviate[Date.Month];
            }
            else
            {
                return MonthNames[Date.Month];
            }
        }

        [FunctionAttribute("Returns the months in specified date.")]
        public static int MONTHPART(DateTime date)
        {
            return date.Month;
        }

        [FunctionAttribute("Returns text of 'N/A', which represents 'Not Available'")]
        public static string NA()
        {
            return "N/A";
        }

        /// <summary>
        /// Returns the magnitude of a negative number and 0 otherwise, so -3.5 gives 3.5 and 4
        /// gives 0. For any finite x, POSITIVESOURCE(x) - NEGATIVESOURCE(x) equals x.
        /// </summary>
        [FunctionAttribute("If Number is positive or zero, return zero. If number is negative, returns the absolute value of the number.")]
        public static double NEGATIVESOURCE( double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0)
            {
                return 0;
            }
            else if (Numeric_SourceField > 0)
            {
                return 0;
            }
            else
            {
                return Numeric_SourceField * -1;
            }
        }

        /// <summary>
        /// Convert.ToInt32 with base 8 rejects the digits 8 and 9 with FormatException; "17" gives
        /// 15. The int is round-tripped through its text to produce a decimal.
        /// </summary>
        [FunctionAttribute("Converts an octal number to a decimal.")]
        public static decimal OCT2DEC(string Oct_Number)
        {
            return decimal.Parse(Convert.ToInt32(Oct_Number, 8).ToString());
        }

        /// <summary>
        /// Chains OCT2DEC and DEC2HEX, so "17" gives 15 and then "f". DEC2HEX swallows parse
        /// errors, so only an invalid octal string throws here.
        /// </summary>
        [FunctionAttribute("Converts an octal number to a hexadecimal.")]
        public static string OCT2HEX(string Oct_Number)
        {
            return DEC2HEX(OCT2DEC(Oct_Number).ToString());
        }

        /// <summary>
        /// Both arguments are total widths, not numbers of spaces to add. PadLeft fills to Left_Pad
        /// characters and PadRight then fills to Right_Pad, so PAD("ab", 5, 7) gives "   ab" and
        /// then "   ab  ". A width below the current length adds nothing.
        /// </summary>
        [FunctionAttribute("Returns a string padded on the left or right with spaces.")]
        public static string PAD(string SourceField, int Left_Pad, int Right_Pad)
        {
            SourceField = SourceField.PadLeft(Left_Pad);
            return SourceField.PadRight(Right_Pad);
        }

        /// <summary>
        /// Returns the number when it is above zero and 0 otherwise, so 4 gives 4 and -3.5 gives 0.
        /// </summary>
        [FunctionAttribute("If the number passed is positive, return number, else return 0.")]
        public static double POSITIVESOURCE(double Numeric_SourceField)
        {
            if (Numeric_SourceField == 0)
            {
                return 0;
            }
            else if (Numeric_SourceField > 0)
            {
                return Numeric_SourceField;
            }
            else 
            {
                return 0;
            }
        }

        /// <summary>
        /// Only the character right after each space is uppercased. For example, "john smith"
        /// becomes "John Smith" and "anna banana" becomes "Anna Banana". The final Trim removes the
        /// temporary space along with any other leading or trailing whitespace.
        /// </summary>
        [FunctionAttribute("Returns the specified string in proper-case format.")]
        public static string PROPER(string SourceField)
        {
            SourceField = " " + SourceField; //if first character has no space, it will not be formated.  This command adds a temp space so all words are checked.
            for (int l = 0; l < SourceField.Length; l++)  //loop for every character in the string.
            {
                if (SourceField.Substring(l, 1) == " " && l + 1 < SourceField.Length)
                {
                    SourceField = SourceField.Substring(0, l + 1) + SourceField.Substring(l + 1, 1).ToUpper() + SourceField.Substring(l + 2); //for every space found, replasce the next letter with it's uppercase version
                }
            }
            return SourceField.Trim();

        }

        /// <summary>
        /// The power is computed in double, so results carry about 15 significant digits when
        /// converted back. A result outside the decimal range, or NaN from a negative base with a
        /// fractional power, makes Convert.ToDecimal throw OverflowException.
        /// </summary>
        [FunctionAttribute("Raises a base to a specified power.")]
        public static decimal RAISE(decimal Base, decimal power)
        {
            return Convert.ToDecimal(Math.Pow(Convert.ToDouble(Base), Convert.ToDouble(power) ));
        }

        /// <summary>
        /// NextDouble returns a value from 0 up to but not including 1; one shared Random, used
        /// under a lock, serves every call, so calls in quick succession do not repeat a value.
        /// </summary>
        [FunctionAttribute("Returns a random number between zero and one.")]
        public static decimal RAND()
        {
            lock (Randomer) { return Convert.ToDecimal(Randomer.NextDouble()); }
        }

        private static readonly Random Randomer = new Random();

        /// <summary>
        /// A zero or negative count returns an empty string.
        /// </summary>
        [FunctionAttribute("Repeats a text string the specified number of times.")]
        public static string REPEAT(string SourceField, int Number_Repeats)
        {
            string temp = ""; //Return thingy

            for (int i = 0; i < Number_Repeats; i++) //for the number of repititions
            {
                temp += SourceField; //add a copy of the code into the return thingy.
            }
            return temp;
        }

        /// <summary>
        /// Every occurrence is replaced, case-sensitively; the Contains check only skips the call
        /// when there is nothing to replace.
        /// </summary>
        [FunctionAttribute("Replaces a specified text with another string of text.")]
        public static string REPLACE(string SourceField, string Replaced_Text, string New_Text)
        {
            if (SourceField.Contains(Replaced_Text)) //if record contians the text to be replaced
            {
                SourceField = SourceField.Replace(Replaced_Text, New_Text); //replace text with new text
            }
            return SourceField; //return new record

        }

        /// <summary>
        /// Start_Position is zero-based. The text at that position, as long as Replace_Text or up
        /// to the end, is replaced there only, and the rest of the string is kept. For example,
        /// REPLACEB("abcdef", 2, "XY") takes "cd" and returns "abXYef". A
        /// start equal to the length finds empty text and returns the input unchanged.
        /// </summary>
        [FunctionAttribute("Replaces text starting at a specified position.")]
        public static string REPLACEB(string SourceField, int Start_Position, string Replace_Text)
        {
            string Search_Text;
            if (Start_Position > SourceField.Length)
            {
                return SourceField; // replace nothing.
            }
            if (Start_Position + Replace_Text.Length > SourceField.Length) //if text to be replaced is greater than length of record left
            {
                Search_Text = SourceField.Substring(Start_Position, SourceField.Length - Start_Position);// then replace to end only
            }
            else
            {
                Search_Text = SourceField.Substring(Start_Position, Replace_Text.Length);// then replace the same length as replacetext
            }

            if (Search_Text == "")
            {
                return SourceField;  //if there is no text to return, return the record unchanged
            }

            return SourceField.Remove(Start_Position, Search_Text.Length).Insert(Start_Position, Replace_Text);//replace the text and return 
        }

        /// <summary>
        /// Clamps like LEFT and takes the last Num_Chars characters, so RIGHT("abcdef", 2) gives
        /// "ef". A negative count throws.
        /// </summary>
        [FunctionAttribute("Returns the rightmost characters from a given string.")]
        public static string RIGHT(string SourceField, int Num_Chars)
        {
            if (Num_Chars > SourceField.Length)
            {
                Num_Chars = Convert.ToInt16(SourceField.Length);
            }

            return SourceField.Substring(
                SourceField.Length - Num_Chars,
                Num_Chars
            );

        }

        /// <summary>
        /// Rounds halves to even: 2.345 to 2 places gives 2.34, and 2.355 gives 2.36.
        /// </summary>
        [FunctionAttribute("Rounds a specified number to a specified number of decimal places.")]
        public static decimal ROUND(decimal SourceField, int Num_Places)
        {
            return Math.Round(SourceField, Num_Places);

        }

        /// <summary>
        /// Shifts the decimal point right by Num_Places using RAISE, floors, then shifts back. For
        /// example, 3.14159 with 2 places becomes 314.159, then 314, then 3.14. Math.Floor moves
        /// toward negative infinity, so -3.141 gives -3.15.
        /// </summary>
        [FunctionAttribute("Rounds down a specified number to a specified number of decimal places.")]
        public static decimal ROUNDDOWN(decimal SourceField, int Num_Places)
        {

            SourceField *= RAISE(10, Num_Places);
            SourceField = Math.Floor(SourceField); //this goes downward.
            return SourceField * RAISE(10, -1*Num_Places);

        }

        /// <summary>
        /// Same shift as ROUNDDOWN but with Math.Ceiling, so 3.141 gives 3.15 and -3.149 gives
        /// -3.14.
        /// </summary>
        [FunctionAttribute("Rounds Up a specified number to a specified number of decimal places.")]
        public static decimal ROUNDUP(decimal SourceField, int Num_Places)
        {
            SourceField *= RAISE(10, Num_Places);
            SourceField = Math.Ceiling(SourceField); //this goes up.
            
            return SourceField * RAISE(10, -1 * Num_Places);

        }

        /// <summary>
        /// Returns a one-based position, with 0 meaning not found, so SEARCH("hello", "l") gives 3.
        /// The match is case-sensitive.
        /// </summary>
        [FunctionAttribute("Locates the position of the first character of a specified text string within another text string.")]
        public static int SEARCH(string SourceField, string Search_Text)
        {
            if (SourceField.Contains(Search_Text))
            {
                return SourceField.IndexOf(Search_Text) + 1;

            }
            else
            {
                return 0;
            }

        }

        [FunctionAttribute("Returns the second that corresponds to the supplied date.")]
        public static int SECOND(DateTime Date)
        {
            return Date.Second;

        }

        /// <summary>
        /// Reads fixed positions: characters 0-3 as the year, 5-6 as the month and 8-9 as the day.
        /// Any separator character is therefore accepted, but month and day must be two digits
        /// each. The date is then turned into a serial by TOSERIAL, and shorter text throws.
        /// </summary>
        [FunctionAttribute("Returns a serial number for the supplied text representation of date in 'yyyy/mm/dd' format.")]
        public static int SERIALFROMTEXT(string SourceField)
        {
            return TOSERIAL(new DateTime(Convert.ToInt32(SourceField.Substring(0, 4)), Convert.ToInt32(SourceField.Substring(5, 2)), Convert.ToInt32(SourceField.Substring(8, 2))));
        }

        /// <summary>
        /// Removes every character of the chosen class and keeps the rest, so STRIP("a1b2",
        /// "numeric") gives "ab". The type names are case-sensitive. An unknown type leaves the
        /// character list empty, so the input comes back unchanged.
        /// </summary>
        [FunctionAttribute("Returns only the requested type of characters from the text string: 'alpha', 'numeric', 'punctuation', 'whitespace'")]
        public static string STRIP(string SourceField, string Type)
        {
            string StripFrom = "";
            switch (Type)
            {
                case ("alpha"):
                    StripFrom = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    break;
                case ("numeric"):
                    StripFrom = "0123456789";
                    break;
                case ("punctuation"):
                    StripFrom = "@#$%&!?;,.";
                    break;
                case ("whitespace"):
                    StripFrom = " ";
                    break;
            }

            // The outer loop runs over the characters to remove and the inner loop over the input.
            // Both loops re-read SourceField.Length on every pass, which matters because Remove
            // shortens it.
            for (int A = 0; A < StripFrom.Length; A++)
            {
                for (int E = 0; E < SourceField.Length; E++)
                {
                    if (SourceField.Substring(E, 1) == StripFrom.Substring(A, 1))
                    {
                        SourceField = SourceField.Remove(E, 1);
                        E = E - 1; //because the next letter will jump down to its spot... but it will not be tested.
                    }
                }
            }

            return SourceField;
        }

        /// <summary>
        /// Entries are removed in list order and case-sensitively: each punctuation mark wherever it
        /// occurs, and each word wherever it stands as a whole word. The longer forms come before
        /// "Inc", "Corp" and "Co", so they are removed whole. For example, "Acme Inc." loses "."
        /// and then "Inc", giving "Acme " with its space kept.
        /// </summary>
        [FunctionAttribute("Removes all punctuation and any words in following list:  Inc, Incorporated, Corp , Corporation, Co, Ltd,!, ., and ?.")]
        public static string STRIPCOMPANYNAME(string SourceField)
        {
            string[] Removals = new string[9];
            Removals[0] = "!";
            Removals[1] = ".";
            Removals[2] = "?";
            Removals[3] = "Incorporated";
            Removals[4] = "Inc";
            Removals[5] = "Corporation";
            Removals[6] = "Corp";
            Removals[7] = "Co";
            Removals[8] = "Ltd";
            for (int i = 0; i < 9; i++)
            {
                SourceField = i < 3
                    ? SourceField.Replace(Removals[i], "")
                    : Regex.Replace(SourceField, @"\b" + Removals[i] + @"\b", "");
            }
            return SourceField;
        }

        /// <summary>
        /// Keeps every character that char.IsNumber accepts, which covers more than ASCII 0-9, then
        /// converts the collected text with Convert.ToInt64. The digits must therefore form a value
        /// up to 9223372036854775807, which any 18 digits do. No digits at all throws
        /// FormatException, and leading zeros are lost.
        /// </summary>
        [FunctionAttribute("Strips the phone number to numbers only.")]
        public static long STRIPPHONENUMBER(string Phone_Number)
        {
            string Result = "";
            for (int i = 0; i < Phone_Number.Length; i++)
            {
                if (char.IsNumber(Convert.ToChar(Phone_Number.Substring(i, 1))))
                {
                    Result += Phone_Number.Substring(i, 1);
                }

            }
            return Convert.ToInt64(Result);
        }

        /// <summary>
        /// Start_Position is one-based, so TEXTPART("abcdef", 2, 3) gives "bcd". A count that runs
        /// past the end is cut to the remaining characters; start 5 with count 10 becomes count 2
        /// and gives "ef". A start past the end returns an empty string, and a start of 0 or less
        /// throws.
        /// </summary>
        [FunctionAttribute("Returns the specified number of characters from a text string, beginning with specified start position.")]
        public static string TEXTPART(string SourceField, int Start_Position, int Num_chars)
        {
            if (Start_Position > SourceField.Length)
            {
                return "";
            }
            else if (Start_Position + Num_chars > SourceField.Length)
            {
                Num_chars = SourceField.Length - Start_Position + 1;
            }

            return SourceField.Substring(Start_Position - 1, Num_chars);            
            }

        /// <summary>
        /// The inverse of TOSERIAL: the serial counts whole days after the 1900 base date. A value
        /// of 0 gives the base date itself, and negative values go earlier.
        /// </summary>
        [FunctionAttribute("Converts date in serial number format to date format.")]
        public static DateTime TODATE(int Date)
        {
            DateTime test = new DateTime(1900, 1, 1);
            return test.AddDays(Convert.ToDouble(Date));
        }

        /// <summary>
        /// Whole days from the base date to Date, taken through DAYSBETWEENDATES, so the time of
        /// day is dropped by truncation. Dates before the base give negative serials.
        /// </summary>
        [FunctionAttribute(" Converts date to serial number.")]
        public static int TOSERIAL(DateTime Date)
        {
            return DAYSBETWEENDATES(new DateTime(1900, 1, 1), Date);
        }

        [FunctionAttribute("Converts current date to serial number in a text format.")]
        public static string TOSERIALSTRING(DateTime date)
        {
            return DAYSBETWEENDATES(new DateTime(1900, 1, 1), date).ToString();
        }

        /// <summary>
        /// String.Trim removes leading and trailing whitespace only; runs of spaces between words
        /// are kept as they are.
        /// </summary>
        [FunctionAttribute("Removes all spaces from text except spaces between words.")]
        public static string TRIM(string SourceField)
        {
            return SourceField.Trim();

        }

        [FunctionAttribute("Returns true. Function requires trailing parenthesis.")]
        public static bool TRUE()
        {
            return true;
        }

        /// <summary>
        /// Truncates toward zero, so -2.7 gives -2, whereas ROUNDDOWN with 0 places floors it to
        /// -3.
        /// </summary>
        [FunctionAttribute("Returns the integral digits of a number, any fractional digits are discarded.")]
        public static decimal TRUNC(decimal NumericSourceField)
        {
            return decimal.Truncate(NumericSourceField);
        }

        [FunctionAttribute("Returns the text of specified string to uppercase letters.")]
        public static string UPPER(string SourceField)
        {
            return SourceField.ToUpper();
        }
        /// <summary>
        /// Environment.UserName is the account the process runs under.
        /// </summary>
        [FunctionAttribute("Returns the username.")]
        public static string USERNAME()
        {
            return System.Environment.UserName.ToString();
        }

        /// <summary>
        /// Slices the digits returned by STRIPPHONENUMBER into groups of 3, 3 and 4, starting at
        /// positions 0, 3 and 6. The extension slice starts at position 10 and takes up to three
        /// digits. Any exception from stripping or slicing returns an empty string.
        /// </summary>
        [FunctionAttribute(" Formats the numbers-only phone number into '(###) ###-#### Ext. ###' format.")]
        public static string USPHONENUMBERFORMAT(string Phone_Number)
        {
                try
                {
                    string number = Convert.ToString(STRIPPHONENUMBER(Phone_Number));

                    string formatedNumber = "(" + number.Substring(0, 3) + ") " + number.Substring(3, 3) + "-" + number.Substring(6, 4);
                    if (number.Length > 10)
                    {
                        formatedNumber += " Ext" + number.Substring(10, Math.Min(3, number.Length - 10));
                    }
                    return formatedNumber;
                }
                catch
                {
                    return "";
                }
            }

        /// <summary>
        /// A value of Kind Local is returned unchanged, and one of Kind Unspecified is treated as
        /// UTC.
        /// </summary>
        [FunctionAttribute("Converts the specified date from UTC time to local time.")]
        public static DateTime UTC2LOCAL(DateTime date)
        {
            return date.ToLocalTime();
        } 

        /// <summary>
        /// Convert.ToDecimal uses the current culture's separators and returns 0 for null. Any
        /// other text it cannot parse throws FormatException.
        /// </summary>
        [FunctionAttribute("Returns the specified text as a number.")]
        public static decimal VALUE(string SourceField)
        {
            return Convert.ToDecimal(SourceField);
        }

        /// <summary>
        /// Returns the DayOfWeek enum name, such as "Monday", so the result is in English whatever
        /// the machine's culture.
        /// </summary>
        [FunctionAttribute("Returns the day of week from the specified date.")]
        public static string WEEKDAY(DateTime date)
        {
            return date.DayOfWeek.ToString();
        }

        /// <summary>
        /// Turns the serial back into a date with TODATE before taking its weekday name.
        /// </summary>
        [FunctionAttribute("Returns the day of week from the specified date in a serial number format.")]
        public static string WEEKDAY2(int Serial_Number)
        {
            return TODATE(Serial_Number).DayOfWeek.ToString();
        }

        [FunctionAttribute("Returns the year from the specified date.")]
        public static int YEAR(DateTime date)
        {
            return date.Year;
        }

        /// <summary>
        /// Turns the serial back into a date with TODATE, then takes its year.
        /// </summary>
        [FunctionAttribute("Returns the year from the specified date in a serial number format")]
        public static int YEAR2(int Date)
        {
            return TODATE(Date).Year;
        }
    }

}
