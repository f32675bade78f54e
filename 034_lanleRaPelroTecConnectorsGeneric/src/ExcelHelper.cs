/*
 * Releases a COM object by calling Marshal.ReleaseComObject until its count reaches zero, then
 * waits for pending finalizers and forces a garbage collection, even when the release throws.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace lanleRa.PelroTec.Connectors.Generic
{
    public static class ExcelHelper
    {
        private static void ReleaseExcelObject(object xlObject)
        {
            try
            {
                while (Marshal.ReleaseComObject(xlObject) > 0)
                {
                }

                xlObject = null;
            }
            catch
            {
                xlObject = null;
            }
            finally
            {
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
        }
    }
}
