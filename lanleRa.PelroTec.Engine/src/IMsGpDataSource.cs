/*
 * Exposes the GP product id, series and physical table name of a data source.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
  public interface IMsGpDataSource
  {
    Int32 ProductID { get; set; }

    Int32 Series { get; set; }

    String TablePhysicalName { get; set; }
  }
} 
