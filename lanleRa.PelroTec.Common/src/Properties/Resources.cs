/*
 * Stands in for the resources of lanleRa.PelroTec.Common, which the repo does not hold: the images
 * that callers name (ok here, add/insert/copy/remove in the Generic connector) as blank 16x16
 * placeholders.
 */
using System.Drawing;

namespace lanleRa.PelroTec.Common.Properties
{
    public class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        public static Bitmap ok { get { return Blank(); } }
        public static Bitmap add { get { return Blank(); } }
        public static Bitmap insert { get { return Blank(); } }
        public static Bitmap copy { get { return Blank(); } }
        public static Bitmap remove { get { return Blank(); } }
    }
}
