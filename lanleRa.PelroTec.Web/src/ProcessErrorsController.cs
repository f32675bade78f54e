/*
 * Serves the process-error pages and the JSON endpoints behind a grid that browses and edits error
 * rows. Each error record keeps its rows as DataSet XML text. Read endpoints parse that text with
 * an inferred schema. Edit endpoints rebuild or patch the first table, write it back as XML with
 * its schema and save the record. SaveChanges and Update find rows by the EONERUNIDENT column and
 * leave EONERUNIDENT and EONERUNERRORS unchanged. Get turns Kendo grid filter and sort descriptors
 * into DataView RowFilter and Sort expressions, and GetFilter, GetCompositeFilter and
 * EscapeFilterValue build those expression strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using lanleRa.PelroTec.Web.Engine;
using lanleRa.PelroTec.Web.Engine.DataHelpers;
using lanleRa.PelroTec.Web.Engine.Models;
using lanleRa.PelroTec.Web.Engine.WebHelpers;
using Kendo.Mvc.UI;
using System.Text;
using lanleRa.PelroTec.Engine;
using Newtonsoft.Json;
using System.Data;
using System.IO;
using System.Web.Script.Serialization;

namespace lanleRa.PelroTec.Web.Controllers
{
    [Authorize]
    [DontCache]
    public class ProcessErrorsController : Controller
    {
        [CheckUser]
        public ActionResult Index()
        {
            ViewBag.menuLink = "errors";
            return View(ProcessErrorsHelper.GetErrors());
        }

        [CheckUser]
        public ActionResult ViewErrors(string mapId, long runNumber)
        {
            ViewBag.menuLink = "errors";

            var model = ProcessErrorsHelper.GetByMapIdByRunNumber(mapId, runNumber);

            return View(model);
        }

        /// <summary>
        /// The C# name ViewErrors is shared with the overload above, so ActionName routes this one
        /// as ViewError. It passes "ViewErrors" explicitly because the default view name would
        /// follow the action name.
        /// </summary>
        [ActionName("ViewError")]
        [CheckUser]
        public ActionResult ViewErrors(string id)
        {
            ViewBag.menuLink = "errors";

            var model = ProcessErrorsHelper.GetById(id);

            return View("ViewErrors", model);
        }

        public ActionResult GetErrorRunInfo(string mapId, long runNumber)
        {
            var model = ProcessErrorsHelper.GetByMapIdByRunNumber(mapId, runNumber);
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetMapRunsByMap(string mapId)
        {
            var model = ProcessErrorsHelper.GetRunNumbersByMapId(mapId);
            return Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// No JsonRequestBehavior.AllowGet is needed here because the action only accepts POST; MVC
        /// refuses JSON results on GET unless AllowGet is given.
        /// </summary>
        [HttpPost]
        public ActionResult GetErrors(int cnt)
        {
            return Json(ProcessErrorsHelper.GetProcessErrors(cnt));
        }

        public ActionResult GetAllErrors()
        {
            return Json(ProcessErrorsHelper.GetErrors(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetTenantsByMapByRun(string mapId, long runNumber)
        {
            return null;
        }

        [HttpPost]
        public ActionResult GetErrorColumnsById(string id)
        {
            // The stored XML is parsed with XmlReadMode.InferSchema, so column names come from the
            // element names in the stored data.
            string errorInfo = ProcessErrorsHelper.GetErrorsById(id);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(errorInfo), XmlReadMode.InferSchema);
            List<string> cols = new List<string>();

            // An XML text that yields no tables stops the request with a ServerException instead
            // of returning an empty list.
            if (ds.Tables.Count == 0) throw new System.Runtime.Remoting.ServerException("Error table not found");

            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                cols.Add(dc.ColumnName);
            }

            return Json(cols);
        }

        /// <summary>
        /// Returns every row of the first table as a name-to-value dictionary with trimmed string
        /// values; if the XML yields no table, the result is an empty list.
        /// </summary>
        public ActionResult GetErrorsById(string id)
        {
            string errorInfo = ProcessErrorsHelper.GetErrorsById(id);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(errorInfo), XmlReadMode.InferSchema);
            var serializer = new JavaScriptSerializer();

            var objlist = new List<Dictionary<string, object>>();

            if (ds.Tables.Count > 0)
            {
                var objRow = new Dictionary<string, object>();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    objRow = new Dictionary<string, object>();

                    foreach (DataColumn col in ds.Tables[0].Columns)
                        objRow.Add(col.ColumnName, dr[col].ToString().Trim());

                    objlist.Add(objRow);
                }
            }

            // The list is first serialized to a JSON string and then passed to Json, so the client
            // receives a JSON string literal whose content is the JSON array.
            return Json(serializer.Serialize(objlist), JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetErrorMaps()
        {
            return Json(ProcessErrorsHelper.GetErrorMaps(), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult DeleteSelected(string errorId, string mapId, string toDelete)
        {
            var serializer = new JavaScriptSerializer();

            // toDelete must be a JSON array of strings, for example ["a","b"]. errorId must parse
            // as a Guid, otherwise Guid.Parse throws FormatException.
            var deleted = serializer.Deserialize<List<string>>(toDelete);

            ProcessErrorsHelper.DeleteSelected(Guid.Parse(errorId), mapId, deleted);

            return Json("ok");
        }

        [HttpPost]
        public void Delete(string id)
        {
            // If the id matches no record, nothing is deleted and the void action returns an empty
            // response.
            var pe = ProcessErrorsHelper.GetProcessErrorsById(id);
            if (pe != null)
                pe.Delete();
        }

        /// <summary>
        /// Replaces the record's whole table with the rows posted in errorList, then redirects to
        /// the Index action.
        /// </summary>
        [HttpPost]
        public ActionResult SaveResult(string id, string errorList)
        {
            var pe = ProcessErrorsHelper.GetProcessErrorsById(id);

            var serializer = new JavaScriptSerializer();
            var objlist = serializer.Deserialize<List<Dictionary<string, object>>>(errorList);
            var output = new DataSet();
            var dataTable = new DataTable();
            output.Tables.Add(dataTable);

            // Columns come only from the keys of the first posted object. An empty list therefore
            // writes a table with no columns and no rows.
            if (objlist.Count > 0)
            {
                foreach (var key in objlist[0])
                {
                    dataTable.Columns.Add(key.Key);
                }
            }

            foreach (var obj in objlist)
            {
                // Values are taken in each dictionary's own order, so every object is expected to
                // list the same keys in the same order as the first one.
                dataTable.Rows.Add(obj.Values.ToArray());
            }

            MemoryStream str = new MemoryStream();
            // WriteSchema embeds the column definitions in the XML, so later InferSchema reads see
            // the same column set.
            output.WriteXml(str, XmlWriteMode.WriteSchema);
            str.Position = 0;
            string xmlStr = new StreamReader(str).ReadToEnd();

            pe.DataTableXml = xmlStr;

            pe.Save();

            return RedirectToAction(string.Empty, "ProcessErrors");
        }

        /// <summary>
        /// Patches the stored table with the posted rows and returns a JSON list of error messages;
        /// an empty list means the record was saved.
        /// </summary>
        [HttpPost]
        public ActionResult SaveChanges(string model, string mapId, string errorId)
        {
            var errors = new List<string>();
            var serializer = new JavaScriptSerializer();
            var objlist = serializer.Deserialize<List<Dictionary<string, object>>>(model);


            string currentErrorDataTableXml = ProcessErrorsHelper.GetErrorsById(errorId);
            var currentErrorDataSet = new DataSet();
            currentErrorDataSet.ReadXml(new StringReader(currentErrorDataTableXml), XmlReadMode.InferSchema);

            foreach (var obj in objlist)
            {
                // Each posted object must contain EONERUNIDENT. Its value is escaped and quoted
                // into a DataTable.Select expression, and every stored row with that key is
                // updated.
                DataRow[] foundRows = currentErrorDataSet.Tables[0].Select(string.Format("EONERUNIDENT = '{0}'", EscapeFilterValue(obj["EONERUNIDENT"])));

                foreach (System.Data.DataRow dr in foundRows)
                {
                    foreach (DataColumn col in currentErrorDataSet.Tables[0].Columns)
                    {
                        if (col.ColumnName != "EONERUNIDENT" && col.ColumnName != "EONERUNERRORS")
                        {
                            // Each posted object must carry a key for every other stored column,
                            // because a missing key makes the dictionary indexer throw
                            // KeyNotFoundException.
                            dr[col.ColumnName] = obj[col.ColumnName];
                        }
                    }
                }
            }

            using (MemoryStream str = new MemoryStream())
            {
                currentErrorDataSet.WriteXml(str, XmlWriteMode.WriteSchema);
                str.Position = 0;

                using (StreamReader stReader = new StreamReader(str))
                {
                    currentErrorDataTableXml = stReader.ReadToEnd();
                }
            }

            var processError = ProcessErrorsHelper.GetProcessErrorsById(errorId);

            if (processError == null)
                errors.Add("Could not find process error record to update.");

            if (currentErrorDataTableXml == string.Empty)
                errors.Add("Could not create data table from supplied data.");

            // The record is saved only when it was found and the rewritten XML is non-empty.
            if (errors.Count == 0)
            {
                processError.DataTableXml = currentErrorDataTableXml;
                processError.Save();
            }

            return Json(errors);
        }

        [HttpPost]
        public ActionResult DeleteByTenant()
        {
            return null;
        }

        /// <summary>
        /// Kendo DataSourceRequest provides Filters, Sorts, Page and PageSize. Filtering and
        /// sorting are applied through the table's DefaultView before one page is copied out.
        /// </summary>
        [HttpPost]
        public JsonResult Get([DataSourceRequest] DataSourceRequest request, string id)
        {
            string errorInfo = ProcessErrorsHelper.GetErrorsById(id);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(errorInfo), XmlReadMode.InferSchema);
            var filters = new StringBuilder();

            foreach (Kendo.Mvc.IFilterDescriptor filter in request.Filters)
            {
                if (filter is Kendo.Mvc.CompositeFilterDescriptor)
                {
                    filters.AppendFormat(GetCompositeFilter((Kendo.Mvc.CompositeFilterDescriptor)filter));
                }
                else
                {
                    filters.AppendFormat(GetFilter(((Kendo.Mvc.FilterDescriptor)filter)));
                }
            }

            StringBuilder sortStr = new StringBuilder();

            foreach (Kendo.Mvc.SortDescriptor sortD in request.Sorts)
            {
                // The first sort adds no comma. Sorting by A ascending and then B descending
                // builds " [A] ASC, [B] DESC".
                sortStr.AppendFormat("{0} [{1}] {2}", (sortStr.Length == 0 ? "" : ","), sortD.Member, sortD.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? "ASC" : "DESC");
            }

            if (ds.Tables[0] != null)
            {
                if (sortStr.Length != 0)
                {
                    ds.Tables[0].DefaultView.Sort = sortStr.ToString();
                }

                if (filters.Length != 0)
                {
                    ds.Tables[0].DefaultView.RowFilter = filters.ToString();
                }

                // Total counts the rows left after the filter and before paging, so the grid can
                // size its pager.
                var gridData = new Engine.Models.ProcessErrorGridDataModel
                {
                    Total = ds.Tables[0].DefaultView.Count,
                    Errors = string.Empty,
                    Data = new List<Dictionary<string, object>>()
                };

                DataTable dt = ds.Tables[0].DefaultView.ToTable();

                // Page numbers start at 1. For Page 3 and PageSize 10, skip is 20, and the loop
                // copies rows 20 to 29.
                int skip = (request.Page * request.PageSize) - request.PageSize;

                for (int x = skip; x < (skip + request.PageSize); x++)
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();

                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Positions past the last row still add an empty dictionary. Data
                        // therefore always holds PageSize entries, and the trailing ones may be
                        // empty.
                        if (dt.Rows.Count > x)
                            row.Add(dc.ColumnName, dt.Rows[x][dc].ToString().Trim());
                    }

                    gridData.Data.Add(row);
                }

                dt.Dispose();

                return Json(gridData);
            }

            return Json(string.Empty);
        }

        /// <summary>
        /// Takes every value from Request.Params, which merges query string, form, cookies and
        /// server variables. EONERUNIDENT serves both as the error record id and as the row key.
        /// </summary>
        [HttpPost]
        public JsonResult Update()
        {
            var errors = new List<string>();

            string errorInfo = ProcessErrorsHelper.GetErrorsById(HttpContext.Request.Params["EONERUNIDENT"]);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(errorInfo), XmlReadMode.InferSchema);

            foreach (System.Data.DataRow dr in ds.Tables[0].Select(string.Format("EONERUNIDENT = '{0}'", EscapeFilterValue(HttpContext.Request.Params["EONERUNIDENT"]))))
            {
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if (col.ColumnName != "EONERUNIDENT" && col.ColumnName != "EONERUNERRORS")
                        dr[col.ColumnName] = HttpContext.Request.Params[col.ColumnName];
                }
            }

            using (MemoryStream str = new MemoryStream())
            {
                ds.WriteXml(str, XmlWriteMode.WriteSchema);
                str.Position = 0;

                using (StreamReader stReader = new StreamReader(str))
                {
                    errorInfo = stReader.ReadToEnd();
                }
            }

            var processError = ProcessErrorsHelper.GetProcessErrorsById(HttpContext.Request.Params["EONERUNIDENT"]);

            if (processError == null)
                errors.Add("Could not find process error record to update.");
                
            if(errorInfo == string.Empty)
                errors.Add("Could not create data table from supplied data.");

            if (errors.Count == 0)
            {
                processError.DataTableXml = errorInfo;
                processError.Save();
            }

            return Json(errors);
        }

        /// <summary>
        /// Joins the descriptors of one composite filter with its logical operator in upper case.
        /// Two equality filters give "([A] = 'x' AND [B] = 'y'  )". Each item must be a simple
        /// FilterDescriptor, because a nested composite fails the cast.
        /// </summary>
        public string GetCompositeFilter(Kendo.Mvc.CompositeFilterDescriptor filters)
        {
            var str = new StringBuilder();
            foreach (Kendo.Mvc.IFilterDescriptor item in filters.FilterDescriptors)
            {
                Kendo.Mvc.FilterDescriptor descriptor = (Kendo.Mvc.FilterDescriptor)item;

                str.AppendFormat("{0}{1} {2} {3}", (str.Length == 0 ? "(" : ""), GetFilter(descriptor), (str.Length == 0 ? filters.LogicalOperator.ToString().ToUpper() : ""), (str.Length == 0 ? "" : ")"));
            }
            return str.ToString();
        }
        /// <summary>
        /// Builds one DataView expression with the member name in brackets and the value in single
        /// quotes, for example Contains "ab" on Name gives "[Name] LIKE '*ab*'".
        /// </summary>
        public string GetFilter(Kendo.Mvc.FilterDescriptor filter)
        {
            var str = new StringBuilder();
            str.AppendFormat("[{0}]", filter.Member);

            string value = EscapeFilterValue(filter.ConvertedValue);

            switch (filter.Operator)
            {
                case Kendo.Mvc.FilterOperator.Contains:
                    return str.AppendFormat(" LIKE '*{0}*'", value).ToString();
                case Kendo.Mvc.FilterOperator.DoesNotContain:
                    return str.AppendFormat(" NOT LIKE '*{0}*'", value).ToString();
                case Kendo.Mvc.FilterOperator.EndsWith:
                    return str.AppendFormat(" LIKE '*{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsEqualTo:
                    return str.AppendFormat(" = '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsGreaterThan:
                    return str.AppendFormat(" > '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsGreaterThanOrEqualTo:
                    return str.AppendFormat(" >= '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsLessThan:
                    return str.AppendFormat(" < '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsLessThanOrEqualTo:
                    return str.AppendFormat(" <= '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.IsNotEqualTo:
                    return str.AppendFormat(" <> '{0}'", value).ToString();
                case Kendo.Mvc.FilterOperator.StartsWith:
                    return str.AppendFormat(" LIKE '{0}*'", value).ToString();
                // An operator without a case yields an empty string, so that filter adds nothing
                // to the expression.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted DataTable expression
        /// literal, for example O'Brien becomes O''Brien. Convert.ToString returns an empty string
        /// for null.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
