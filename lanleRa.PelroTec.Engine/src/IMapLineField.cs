/*
 * Internal contract for a named MapLine field with change tracking, Save and Delete.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
  internal interface IMapLineField
  {
    Boolean Changed { get; set; }

    Boolean Delete();

    MapLine MapLine { get; set; }

    String Name { get; set; }

    Boolean Save();
  }
}
