/*
 * Holds the standard HTTP method names as upper-case string constants so callers share one
 * spelling.
 */
namespace lanleRa.PelroTec.Wcf.Library.Net.Http
{
    public static class Verbs
    {
        public const string Head = "HEAD";
        public const string Get = "GET";
        public const string Put = "PUT";
        public const string Post = "POST";
        public const string Delete = "DELETE";
        public const string Options = "OPTIONS";
    }
}
