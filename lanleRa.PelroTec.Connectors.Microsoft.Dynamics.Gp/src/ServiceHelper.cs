/*
 * Builds integration destination definitions by reading the HTML help pages of a Dynamics GP
 * service over HTTP with the configured network credentials. All requests share one lazily created
 * HttpClient and a base help URL fixed on first use, so the company chosen in the constructor
 * applies to every call. The listing methods (products, categories, methods, companies) each fill
 * a DataTable from one page. BuildDestination walks method pages and linked type pages
 * recursively, adding service lines and parameters to the destination and numbering them with the
 * shared _lineSequence and _nodeId counters. GetMapLines, GetLineParameters and
 * GetParameterOptions read back from a destination already built this way, and fetch type pages
 * again to list fields and enum options.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Xml;
using lanleRa.PelroTec.Engine;
using HtmlAgilityPack;
using MessageHelper = lanleRa.PelroTec.Engine.MessageHelper;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System.Net;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
  /// <summary>
  /// Handles building PelroTec definition objects from metadata from a Microsoft Dynamics GP SBA Service.
  /// </summary>
  public class ServiceHelper
  {
    /// <summary>
    /// Created on first use of Client and reused for every later request, so the credentials are
    /// read from the setup only once.
    /// </summary>
    private HttpClient _client;
    /// <summary>
    /// Running sequence for service lines added to the current destination; BuildDestination resets
    /// it to 1, and every added line advances it, including recursive sub-headers and the delete
    /// line.
    /// </summary>
    private int _lineSequence;
    /// <summary>
    /// Identifier given to parent lines so that child lines can point at them through HeaderNodeId;
    /// BuildDestination resets it to 0, and each parameter, header and sub-header line advances it.
    /// </summary>
    private int _nodeId;
    private string _serviceUrl;
    /// <summary>
    /// When not null or empty, this overrides the setup's default company in ServiceUrl.
    /// </summary>
    private readonly string _companyName;
    private readonly MsGpSbaSetup _sbaSetup;

    /// <summary>
    /// Initializes a new instance of the <see cref="ServiceHelper" /> class.
    /// </summary>
    /// <param name="setup">The SBA setup.</param>
    /// <param name="companyName">Name of the company.</param>
    public ServiceHelper(MsGpSbaSetup setup, string companyName)
    {
      _sbaSetup = setup;
      _companyName = companyName;
    }

    /// <summary>
    /// Gets the service URL.
    /// </summary>
    /// <value>
    /// The service URL.
    /// </value>
    private string ServiceUrl
    {
      get
      {
        // Built only once, so a later change to the setup does not affect it. With tenant T and
        // company C the result is {Url}/Tenants(T)/Companies(C)/Help, and every other request URL
        // is this value with a sub path appended and no separator added.
        if (string.IsNullOrEmpty(_serviceUrl))
        {
          var companyName = _sbaSetup.DefaultCompany;
          if (!string.IsNullOrEmpty(_companyName))
          {
            companyName = _companyName;
          }

          _serviceUrl = $"{_sbaSetup.Url}/Tenants({_sbaSetup.Tenant})/Companies({companyName})/Help";
        }

        return _serviceUrl;
      }
    }

    /// <summary>
    /// Gets the client.
    /// </summary>
    /// <value>
    /// The client.
    /// </value>
    private HttpClient Client
    {
      get
      {
        if (_client == null)
        {
          // Explicit credentials from the setup are sent instead of the Windows identity of the
          // running process.
          var handler = new HttpClientHandler
          {
            UseDefaultCredentials = false,
            Credentials = new NetworkCredential(_sbaSetup.UserName, _sbaSetup.Password, _sbaSetup.Domain)
          };

          _client = new HttpClient(handler);
        }

        return _client;
      }
    }

    /// <summary>
    /// Gets a data table containing data product entities from the metadata tree in the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetProducts()
    {
      var dt = new DataTable("Products");
      dt.Columns.Add("Url");
      dt.Columns.Add("Name");

      try
      {
        // On the help root page the entries are direct children of body; only the entries after
        // the Dictionaries: marker that carry a non-empty href are collected.
        var doc = GetHtmlDocumentFromUrl(ServiceUrl);
        var hasStarted = false;
        var nodes = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
        foreach (var node in nodes)
        {
          var strTitle = node.InnerHtml;
          // Matching is on the exact inner HTML, so extra whitespace or markup around the marker
          // keeps collection from starting and yields an empty table.
          if (strTitle == "Dictionaries:")
          {
            hasStarted = true;
          }

          if (hasStarted && strTitle != "Dictionaries:")
          {
            var nUrl = node.GetAttributeValue("href", "");
            if (nUrl != "")
            {
              var row = dt.NewRow();
              row["Url"] = nUrl;
              row["Name"] = strTitle;
              dt.Rows.Add(row);
            }
          }

          // This check runs after the row is added, so the loop stops on the Object Libraries:
          // node itself.
          if (hasStarted && strTitle == "Object Libraries:")
          {
            break;
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, including HTTP errors and a missing body element, is reported to the user,
        // and the method returns whatever rows were collected before it.
        var technicalDetails = ServiceUrl + Environment.NewLine + Environment.NewLine + ex.Message;
        MessageHelper.ShowDetail("Unable to connect to the Dynamics Service.", MessageBoxButtons.OK, MessageBoxIcon.Error, technicalDetails);
      }
      return dt;
    }

    /// <summary>
    /// Gets a data table containing category entities from the specified URL in the metadata tree of the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetCategories(string subUrl)
    {
      var url = ServiceUrl + subUrl;

      var dt = new DataTable("Categories");
      dt.Columns.Add("Url");
      dt.Columns.Add("Name");

      // No catch here, so network and HTTP status errors reach the caller.
      var doc = GetHtmlDocumentFromUrl(url);
      var hasStarted = false;
      var nodes = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
      foreach (var node in nodes)
      {
        var strTitle = node.InnerHtml;
        // Rows are only collected after a body child whose inner HTML is exactly this marker text;
        // every later child with a non-empty href becomes a Url and Name row in page order.
        if (strTitle == "Categories: ")
        {
          hasStarted = true;
        }

        if (hasStarted && strTitle != "Categories:")
        {
          var nUrl = node.GetAttributeValue("href", "");
          if (nUrl != "")
          {
            var row = dt.NewRow();
            row["Url"] = nUrl;
            row["Name"] = strTitle;
            dt.Rows.Add(row);
          }
        }
      }
      return dt;
    }

    /// <summary>
    /// Gets a data table containing subcategories from the specified URL in the metadata tree of the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetSubCategoriesOne(string subUrl)
    {
      var url = ServiceUrl + subUrl;
      var dt = new DataTable("Categories");
      dt.Columns.Add("Url");
      dt.Columns.Add("Name");

      // Same marker-based scan as GetCategories, applied to the page at the given sub path.
      var doc = GetHtmlDocumentFromUrl(url);
      var hasStarted = false;
      var nodes = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
      foreach (var node in nodes)
      {
        var strTitle = node.InnerHtml;
        if (strTitle == "Categories: ")
        {
          hasStarted = true;
        }

        if (hasStarted && strTitle != "Categories:")
        {
          var nUrl = node.GetAttributeValue("href", "");
          if (nUrl != "")
          {
            var row = dt.NewRow();
            row["Url"] = nUrl;
            row["Name"] = strTitle;
            dt.Rows.Add(row);
          }
        }
      }

      return dt;
    }

    /// <summary>
    /// Gets a data table containing subcategories from the specified URL in the metadata tree of the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetSubCategoriesTwo(string subUrl)
    {
      var url = ServiceUrl + subUrl;
      var dt = new DataTable("Categories");
      dt.Columns.Add("Url");
      dt.Columns.Add("Name");

      // Same marker-based scan as GetCategories, applied to the page at the given sub path.
      var doc = GetHtmlDocumentFromUrl(url);
      var hasStarted = false;
      var nodes = doc.DocumentNode.SelectSingleNode("//body").ChildNodes;
      foreach (var node in nodes)
      {
        var strTitle = node.InnerHtml;
        if (strTitle == "Categories: ")
        {
          hasStarted = true;
        }

        if (hasStarted && strTitle != "Categories:")
        {
          var nUrl = node.GetAttributeValue("href", "");
          if (nUrl != "")
          {
            var row = dt.NewRow();
            row["Url"] = nUrl;
            row["Name"] = strTitle;
            dt.Rows.Add(row);
          }
        }
      }

      return dt;
    }

    /// <summary>
    /// Gets a data table containing methods from the specified URL in the metadata tree of the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetMethods(string subUrl, int dataOrDest)
    {
      var url = ServiceUrl + subUrl;

      var dt = new DataTable("Methods");
      dt.Columns.Add("Name");
      dt.Columns.Add("URITemplate");
      dt.Columns.Add("Parameters");

      var doc = GetHtmlDocumentFromUrl(url);
      // Each method on the page sits in a div whose class contains procedureData; only divs whose
      // HTML has a GET cell are kept, and ToList stops the filter from running again on each use.
      var lNodes = doc.DocumentNode.Descendants("div").Where(d => d.Attributes.Contains("class") && d.Attributes["class"].Value.Contains("procedureData"));
      var lGetLines = lNodes.Where(x => x.InnerHtml.Contains("<td>GET</td>"));
      var getLines = lGetLines as IList<HtmlNode> ?? lGetLines.ToList();

      if (getLines.Any(x => x.InnerHtml.Contains("<td>GET</td>")))
      {
        foreach (var cls in getLines)
        {
          // BuildMethodTable turns the method's first table into Name and Value pairs; all three
          // names looked up here must exist, else indexing [0] throws IndexOutOfRangeException.
          var methodDt = BuildMethodTable(cls);
          var methodType = methodDt.Select("Name = 'Dex Action Type'")[0]["Value"].ToString();
          var uriTemplate = methodDt.Select("Name = 'URI Template'")[0]["Value"].ToString();
          var parameters = methodDt.Select("Name = 'Input Parameters'")[0]["Value"].ToString();

          // The Name column holds the Dex Action Type value, and Parameters keeps the raw HTML of
          // the Input Parameters cell, which GetMethodParameters parses later.
          dt.Rows.Add(methodType, uriTemplate, parameters);
        }
      }

      return dt;
    }

    /// <summary>
    /// Determines whether the specified sub URL is valid.
    /// </summary>
    /// <param name="subUrl">The sub URL.</param>
    /// <returns><c>true</c> if valid next level; otherwise <c>false</c>.</returns>
    public bool IsValidNextLevel(string subUrl)
    {
      var url = ServiceUrl + subUrl;

      // Blocks on the async call; a non-success status throws HttpRequestException.
      var response = Client.GetAsync(url).Result;
      response.EnsureSuccessStatusCode();

      var html = response.Content.ReadAsStringAsync().Result;

      // A plain substring search of the whole page, so the word anywhere in the HTML counts as a
      // further level.
      var isValid = html.Contains("Categories");

      return isValid;
    }

    /// <summary>
    /// Gets a data table containing the method parameters from the metadata in the Dynamics GP SBA Service.
    /// </summary>
    /// <param name="subUrl">The method URL.</param>
    /// <param name="methodName">Name of the method.</param>
    /// <param name="uriTemplate">The URI template.</param>
    /// <returns>
    /// A data table containing the method parameters from the metadata in the Dynamics GP SBA Service.
    /// </returns>
    public IList<MsGpServiceDataSourceParameter> GetMethodParameters(string subUrl, string methodName, string uriTemplate)
    {
      var parameters = new List<MsGpServiceDataSourceParameter>();
      // The method page is fetched again on each call; if several rows share the name and URI
      // template, the last one wins.
      var methodsDt = GetMethods(subUrl, 0);
      var paramStr = string.Empty;

      foreach (var row in methodsDt.Rows.Cast<DataRow>().Where(row => (string)row["Name"] == methodName && (string)row["URITemplate"] == uriTemplate))
      {
        paramStr = row["Parameters"].ToString();
      }

      if (string.IsNullOrEmpty(paramStr))
      {
        return parameters;
      }

      // The parameters cell holds its own HTML table; only rows with td cells are taken, which
      // drops a header row made of th cells.
      var tRows = GetHtmlDocumentFromHtml(paramStr).DocumentNode.SelectNodes("//table").First().SelectNodes("tr[td]");
      var seq = 1;

      if (tRows != null)
      {
        foreach (var t in tRows)
        {
          var lnames = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray();
          var name = lnames[0];
          var ptype = lnames[1];

          // A type cell containing a link is a complex or enum type and is skipped; seq counts
          // only kept parameters, so rows A (int), B (link), C (string) give A=1 and C=2.
          if (ptype.Contains("a href")) continue;
          parameters.Add(new MsGpServiceDataSourceParameter
          {
            ParameterName = name,
            ParameterType = ptype,
            SequenceNumber = seq
          });

          seq++;
        }
      }

      return parameters;
    }

    /// <summary>
    /// Builds the destination in the definition from the metadata from the Dynamics GP SBA Service.
    /// </summary>
    /// <param name="destination">The destination.</param>
    public void BuildDestination(MsGpServiceDestination destination)
    {
      // Counters restart for each destination, so sequences begin at 1 and node ids at 0.
      _lineSequence = 1;
      _nodeId = 0;
      var url = ServiceUrl + destination.ActionUrl;

      var doc = GetHtmlDocumentFromUrl(url);
      var nodes = doc.DocumentNode.Descendants("div").Where(d => d.Attributes.Contains("class") && d.Attributes["class"].Value.Contains("procedureData"));
      var isPost = false;
      var isPatch = false;
      var isDelete = false;

      // The flags and Allow settings reflect which HTTP verbs appear anywhere in a procedureData
      // block's HTML.
      var pNodes = nodes.Where(x => x.InnerHtml.Contains("<td>POST</td>") || x.InnerHtml.Contains("<td>PATCH</td>") || x.InnerHtml.Contains("<td>DELETE</td>"));
      var posNodes = pNodes as IList<HtmlNode> ?? pNodes.ToList();

      if (posNodes.Any(x => x.InnerHtml.Contains("<td>POST</td>")))
      {
        isPost = true;
        destination.AllowCreate = true;
      }
      if (posNodes.Any(x => x.InnerHtml.Contains("<td>PATCH</td>")))
      {
        isPatch = true;
        destination.AllowUpdate = true;
      }

      if (posNodes.Any(x => x.InnerHtml.Contains("<td>DELETE</td>")))
      {
        isDelete = true;
        destination.AllowDelete = true;
      }

      // This branch runs whenever PATCH exists, and its lines come from the PATCH method; POST
      // only decides between CreateOrUpdate and Update. With POST alone the POST method is used
      // and the lines are Create.
      if (isPost && isPatch || isPatch)
      {
        var stype = isPost ? MsGpServiceLine.ServiceLineTypes.CreateOrUpdate : MsGpServiceLine.ServiceLineTypes.Update;
        var dt = BuildMethodTable(posNodes.First(x => x.InnerHtml.Contains("<td>PATCH</td>")));
        var parameters = dt.Select("Name = 'Input Parameters'")[0]["Value"].ToString();
        var sourceProcedureName = dt.Select("Name = 'Source Procedure Name'")[0]["Value"].ToString();

        var tRows = GetHtmlDocumentFromHtml(parameters).DocumentNode.SelectNodes("//table").First().SelectNodes("tr[td]");

        // The same parameter rows feed both calls: AddServiceLines follows the linked types to
        // build lines, and AddParameters keeps the plain-typed ones under the procedure name.
        AddServiceLines(destination, tRows, sourceProcedureName, stype);
        AddParameters(destination, tRows, sourceProcedureName);
      }
      else if (isPost)
      {
        var dt = BuildMethodTable(posNodes.First(x => x.InnerHtml.Contains("<td>POST</td>")));
        var parameters = dt.Select("Name = 'Input Parameters'")[0]["Value"].ToString();
        var sourceProcedureName = dt.Select("Name = 'Source Procedure Name'")[0]["Value"].ToString();

        var tRows = GetHtmlDocumentFromHtml(parameters).DocumentNode.SelectNodes("//table").First().SelectNodes("tr[td]");

        AddServiceLines(destination, tRows, sourceProcedureName, MsGpServiceLine.ServiceLineTypes.Create);
        AddParameters(destination, tRows, sourceProcedureName);
      }

      // DELETE is handled separately, so a destination may get create or update lines and a delete
      // line.
      if (isDelete)
      {
        var dt = BuildMethodTable(posNodes.First(x => x.InnerHtml.Contains("<td>DELETE</td>")));
        var parameters = dt.Select("Name = 'Input Parameters'")[0]["Value"].ToString();
        var sourceProcedureName = dt.Select("Name = 'Source Procedure Name'")[0]["Value"].ToString();
        var tRows = GetHtmlDocumentFromHtml(parameters).DocumentNode.SelectNodes("//table").First().SelectNodes("tr[td]");

        // A single line is added for delete; for source procedure ServiceDeleteCustomer the
        // display name is Delete Customer. It takes the current _nodeId without advancing it.
        destination.ServiceLines.Add(new MsGpServiceLine
        {
          TechnicalName = sourceProcedureName,
          MsGpServiceDestination = destination,
          ServiceLineType = MsGpServiceLine.ServiceLineTypes.Delete,
          DisplayName = "Delete " + sourceProcedureName.Replace("ServiceDelete", string.Empty),
          Sequence = _lineSequence,
          NodeId = _nodeId
        });

        _lineSequence++;

        // Its plain parameters are stored under the delete procedure name, which is also this
        // line's TechnicalName, so GetLineParameters matches them to it.
        AddParameters(destination, tRows, sourceProcedureName);
      }
    }

    /// <summary>
    /// Builds the method table.
    /// </summary>
    /// <param name="cls">The class.</param>
    /// <returns></returns>
    private DataTable BuildMethodTable(HtmlAgilityPack.HtmlNode cls)
    {
      // Only the first table in the block is read, and every tr is taken, including any header
      // rows.
      var rows = GetHtmlDocumentFromHtml(cls.OuterHtml).DocumentNode.SelectNodes("//table").First().SelectNodes("tr");
      var count = 0;

      var dt = new DataTable();
      dt.Columns.Add("Name", typeof(string));
      dt.Columns.Add("Value", typeof(string));
      foreach (var node in rows)
      {
        var row = dt.NewRow();
        foreach (var nd in node.SelectNodes("td"))
        {
          // Cells are paired by a running count across the whole table rather than per row: even
          // cells give Name, and odd cells give Value and add the row. A tr with an odd number of
          // cells shifts the pairing for every later cell.
          if (count % 2 == 0)
          {
            // Name uses text only, with &nbsp; turned into a space; Value keeps the inner HTML so
            // that nested tables and links survive for later parsing.
            row["Name"] = nd.InnerText.Replace("&nbsp;", " ");
          }
          else
          {
            row["Value"] = nd.InnerHtml;
            dt.Rows.Add(row);
          }
          count++;
        }
      }

      return dt;
    }

    /// <summary>
    /// Adds the parameters.
    /// </summary>
    /// <param name="dest">The dest.</param>
    /// <param name="rows">The rows.</param>
    private void AddParameters(MsGpServiceDestination dest, IList<HtmlNode> rows, string method)
    {
      foreach (var t in rows)
      {
        // The first cell is the parameter name and the second its type; a row with fewer than two
        // cells throws here.
        var vals = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray();
        var name = vals[0];
        var value = vals[1];

        // Linked types are skipped, since AddServiceLines turns them into lines; for example,
        // Amount is stored with technical name PARAM___Amount.
        if (value.Contains("a href")) continue;
        dest.ServiceParameters.Add(new MsGpServiceParameter
        {
          Name = name,
          ParameterType = value,
          Method = method,
          MsGpServiceDestination = dest,
          TechnicalName = "PARAM___" + name
        });
      }
    }

    /// <summary>
    /// Adds the service lines.
    /// </summary>
    /// <param name="dest">The dest.</param>
    /// <param name="rows">The rows.</param>
    private void AddServiceLines(MsGpServiceDestination dest, IList<HtmlNode> rows, string sourceProcedureName, MsGpServiceLine.ServiceLineTypes serviceLineType)
    {
      foreach (var t in rows)
      {
        var vals = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray();
        var value = vals[1];

        // Is Child, loop through
        if (!value.Contains("a href") || value.Contains("Enum")) continue;
        // The type cell looks like <a href="X.html">X</a>. The opening <a href=" is 9 characters
        // long, so with the closing quote and bracket found at 15, Substring(9, 6) gives X.html,
        // which is fetched as given.
        var childDoc = GetHtmlDocumentFromUrl(value.Substring(9, value.IndexOf("\">") - 9));

        // The destination's main node name comes from the first linked type page reached and is
        // kept afterwards.
        if (string.IsNullOrEmpty(dest.MainNodeName))
        {
          dest.MainNodeName = GetMainNodeName(childDoc);
        }
        // A linked page whose first property is a plain type or an enum is treated as a leaf: one
        // line is added under the method name, with no headers.
        if (IsParameterLine(childDoc))
        {
          var name = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];

          dest.ServiceLines.Add(new MsGpServiceLine
          {
            TechnicalName = sourceProcedureName,
            HeaderNames = "",
            ObjectUrl = value.Substring(9, value.IndexOf("\">") - 9),
            MsGpServiceDestination = dest,
            ServiceLineType = serviceLineType,
            DisplayName = name,
            Sequence = _lineSequence,
            NodeId = _nodeId
          });
          // Parameter lines take the current node id, and both counters advance.
          _lineSequence++;
          _nodeId++;
        }
        else
        {
          // Otherwise every table on the linked page is scanned, and each of its rows becomes a
          // header line named procedure_name that is then followed recursively.
          foreach (var node in childDoc.DocumentNode.SelectNodes("//table"))
          {
            var childSubDoc = GetHtmlDocumentFromHtml(node.InnerHtml);

            if (string.IsNullOrEmpty(dest.MainNodeName))
            {
              dest.MainNodeName = GetMainNodeName(childDoc);
            }
            foreach (var childSubNode in childSubDoc.DocumentNode.SelectNodes("//tr[td]"))
            {
              var name = childSubNode.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
              var url = childSubNode.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[1];

              if (!url.Contains("a href") || url.Contains("Enum")) continue;
              // A list type shows as System.Collections.Generic.List&lt; in front of the link;
              // removing that prefix leaves the <a href=" start that the offset 9 relies on.
              url = url.Replace("System.Collections.Generic.List&lt;", string.Empty);
              url = url.Substring(9, url.IndexOf("\">") - 9);

              // Header lines carry HeaderNames equal to the property name, which sub-headers
              // extend with ;name.
              var headerLine = new MsGpServiceLine
              {
                TechnicalName = sourceProcedureName + "_" + name,
                ObjectUrl = url,
                HeaderNames = name,
                MsGpServiceDestination = dest,
                ServiceLineType = serviceLineType,
                DisplayName = name,
                Sequence = _lineSequence,
                NodeId = _nodeId
              };

              _lineSequence++;
              _nodeId++;

              dest.ServiceLines.Add(headerLine);

              // Has sub header line
              AddServiceLinesRecursive(dest, url, headerLine, serviceLineType);
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds the service lines recursive.
    /// </summary>
    /// <param name="dest">The dest.</param>
    /// <param name="url">The URL.</param>
    /// <param name="headerLine">The header line.</param>
    private void AddServiceLinesRecursive(MsGpServiceDestination dest, string url, MsGpServiceLine headerLine, MsGpServiceLine.ServiceLineTypes serviceLineType)
    {
      // allTables is true, and the leading // makes the row XPath search the whole document, so
      // rows from every table on the page are returned.
      var rows = GetTableRowsFromUrl(url, true);

      foreach (var t in rows)
      {
        // Only rows whose type links to a non-enum type become sub-headers; plain fields are left
        // for GetLineParameters. Recursion ends only when a page has no such rows.
        var name = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
        var value = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[1];

        // Is Child, loop through
        if (!value.Contains("a href") || value.Contains("Enum")) continue;
        value = value.Replace("System.Collections.Generic.List&lt;", string.Empty);
        value = value.Substring(9, value.IndexOf("\">") - 9);

        // Names build up down the tree: under header Lines, a property Taxes gives TechnicalName
        // Proc_Lines_Taxes and HeaderNames Lines;Taxes, and HeaderNodeId points at the parent's
        // NodeId.
        var subHeader = new MsGpServiceLine
        {
          TechnicalName = headerLine.TechnicalName + "_" + name,
          ObjectUrl = value,
          HeaderNames = headerLine.HeaderNames + ";" + name,
          MsGpServiceDestination = dest,
          ServiceLineType = serviceLineType,
          DisplayName = name,
          Sequence = _lineSequence,
          HeaderNodeId = headerLine.NodeId,
          NodeId = _nodeId
        };

        _lineSequence++;
        _nodeId++;

        dest.ServiceLines.Add(subHeader);

        // Has child of children line
        AddServiceLinesRecursive(dest, value, subHeader, serviceLineType);
      }
    }

    /// <summary>
    /// Gets the table rows from the document loaded from the specified location.
    /// </summary>
    /// <param name="html">The location of the HTML.</param>
    /// <returns></returns>
    private IList<HtmlNode> GetTableRowsFromHtml(string html, bool allTables)
    {
      // The argument is a location that is fetched over HTTP; the body is the same as in
      // GetTableRowsFromUrl.
      var doc = GetHtmlDocumentFromUrl(html);
      if (!allTables)
      {
        // With allTables false, the first table is parsed again on its own, so the // in the row
        // query reaches only that table's rows.
        var table = doc.DocumentNode.SelectNodes("//table").First();
        var childSubDoc = new HtmlDocument();
        childSubDoc.LoadHtml(table.InnerHtml);
        return childSubDoc.DocumentNode.SelectNodes("//tr[td]");
      }

      return doc.DocumentNode.SelectNodes("//table").First().SelectNodes("//tr[td]");
    }

    /// <summary>
    /// Gets the table rows from the Url.
    /// </summary>
    /// <param name="url">The URL.</param>
    /// <returns></returns>
    private IList<HtmlNode> GetTableRowsFromUrl(string url, bool allTables)
    {
      // allTables true returns the data rows of the whole page; false returns only those of the
      // first table.
      var doc = GetHtmlDocumentFromUrl(url);
      if (!allTables)
      {
        var table = doc.DocumentNode.SelectNodes("//table").First();
        var childSubDoc = new HtmlDocument();
        childSubDoc.LoadHtml(table.InnerHtml);
        return childSubDoc.DocumentNode.SelectNodes("//tr[td]");
      }

      return doc.DocumentNode.SelectNodes("//table").First().SelectNodes("//tr[td]");
    }

    /// <summary>
    /// Gets the HTML as document from URL.
    /// </summary>
    /// <param name="url">The URL.</param>
    /// <returns></returns>
    private HtmlDocument GetHtmlDocumentFromUrl(string url)
    {
      // Blocking .Result on the async call; a failed request surfaces as AggregateException, while
      // a non-success status throws HttpRequestException from EnsureSuccessStatusCode.
      var response = Client.GetAsync(url).Result;
      response.EnsureSuccessStatusCode();
      var doc = new HtmlDocument();
      doc.LoadHtml(response.Content.ReadAsStringAsync().Result);
      return doc;
    }

    /// <summary>
    /// Gets the HTML as document from HTML.
    /// </summary>
    /// <param name="html">The HTML.</param>
    /// <returns></returns>
    private HtmlDocument GetHtmlDocumentFromHtml(string html)
    {
      // Parses markup already in hand, such as a cell's inner HTML, without making a request.
      var doc = new HtmlDocument();
      doc.LoadHtml(html);
      return doc;
    }

    /// <summary>
    /// Determines whether [is parameter line] [the specified document].
    /// </summary>
    /// <param name="doc">The document.</param>
    /// <returns></returns>
    private bool IsParameterLine(HtmlDocument doc)
    {
      // Looks only at the second cell of the first data row anywhere in the page.
      var value = doc.DocumentNode.SelectNodes("//tr[td]").First().SelectNodes("td").Select(x => x.InnerHtml).ToArray()[1];
      // A link to a non-enum type means the page holds nested objects, so the result is false; a
      // plain type or an enum link returns true.
      if (value.Contains("a href") && !value.Contains("Enum"))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Gets the name of the main node.
    /// </summary>
    /// <param name="doc">The document.</param>
    /// <returns></returns>
    private string GetMainNodeName(HtmlDocument doc)
    {
      // Takes the text of the second span directly under a header element; fewer than two spans
      // throws IndexOutOfRangeException.
      return doc.DocumentNode.SelectNodes("//header/span").Select(x => x.InnerText).ToArray()[1];
    }

    /// <summary>
    /// Gets a data table containing a list of companies in the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public DataTable GetCompanies()
    {
      // Derives the company list address from the help URL, so .../Companies(C)/Help becomes
      // .../Companies(C)/Companies.xml. It uses WebRequest with the same credentials rather than
      // the shared HttpClient.
      var req = WebRequest.Create(ServiceUrl.Replace("/Help", "/Companies") + ".xml");
      req.Credentials = new NetworkCredential(_sbaSetup.UserName, _sbaSetup.Password, _sbaSetup.Domain);

      using (var stream = new StreamReader(req.GetResponse().GetResponseStream()))
      {
        var xmlStr = stream.ReadToEnd();
        var xDoc = new XmlDocument();
        xDoc.LoadXml(xmlStr);
        var dt = new DataTable("Companies");
        dt.Columns.Add("CompanyName");
        dt.Columns.Add("CompanyID");

        // Each Company element needs CompanyName and CompanyID children; if one is absent,
        // indexing [0] yields null and reading InnerText throws.
        foreach (XmlElement node in xDoc.GetElementsByTagName("Company"))
        {
          var name = node.GetElementsByTagName("CompanyName")[0].InnerText;
          var id = node.GetElementsByTagName("CompanyID")[0].InnerText;
          dt.Rows.Add(name, id);
        }

        return dt;
      }
    }

    /// <summary>
    /// Gets the tenant objects from the connected tenant on the Dynamics GP SBA Service.
    /// </summary>
    /// <returns></returns>
    public IList<TenantBase> GetTenants()
    {
      var companies = GetCompanies();
      IList<TenantBase> tenants = new List<TenantBase>();
      foreach (DataRow row in companies.Rows)
      {
        // TechnicalName and Name both use the company name; the CompanyID column is not read.
        var item = new MsGpServiceTenant
        {
          TechnicalName = row["CompanyName"].ToString(),
          Name = row["CompanyName"].ToString(),
          ServerName = _sbaSetup.Name
        };
        // The default company is preselected by exact name match.
        if (item.Name == _sbaSetup.DefaultCompany)
        {
          item.Selected = true;
        }

        tenants.Add(item);
      }

      return tenants;
    }

    /// <summary>
    /// Gets a data table containing the output ports from the metadata in the Dynamics GP SBA Service.
    /// </summary>
    /// <param name="msGpServiceDestination">The ms gp service destination.</param>
    /// <param name="actionUrl">The action URL.</param>
    /// <returns>List of output ports.</returns>
    public DataTable GetMapLines(MsGpServiceDestination msGpServiceDestination, string actionUrl)
    {
      var lines = new DataTable("Lines");
      lines.Columns.Add("TechnicalName");
      lines.Columns.Add("TechnicalValue");
      lines.Columns.Add("LineType");

      // Only an exact empty string returns early; any other actionUrl lists every service line of
      // the destination.
      if (actionUrl == string.Empty)
      {
        return lines;
      }

      foreach (var item in msGpServiceDestination.ServiceLines)
      {
        // Each row gets two values, so the LineType column stays empty; TechnicalValue holds the
        // ;-separated header path.
        lines.Rows.Add(item.TechnicalName, item.HeaderNames);
      }

      return lines;
    }

    /// <summary>
    /// Gets a data table containing the parameters for the output port from the metadata in the Dynamics GP SBA Service.
    /// </summary>
    /// <param name="msGpServiceDestination">The ms gp service destination.</param>
    /// <param name="line">The line.</param>
    /// <returns></returns>
    public DataTable GetLineParameters(MsGpServiceDestination msGpServiceDestination, MapLine line)
    {
      var parameters = new DataTable("Paramters");
      parameters.Columns.Add("Name");
      parameters.Columns.Add("TechnicalName");
      parameters.Columns.Add("TechnicalValue");
      parameters.Columns.Add("TypeString");
      parameters.Columns.Add("IsRequired");

      // Method-level parameters are matched by method name, so only lines whose TechnicalName
      // equals the procedure name, such as leaf and delete lines, receive them. Their
      // TechnicalValue is empty and IsRequired is always True.
      foreach (var param in msGpServiceDestination.ServiceParameters.Where(x => x.Method == line.TechnicalName))
      {
        parameters.Rows.Add(param.Name, param.TechnicalName, string.Empty, param.ParameterType, "True");
      }

      // First throws InvalidOperationException when no service line has the map line's technical
      // name.
      var serviceLine = msGpServiceDestination.ServiceLines.First(x => x.TechnicalName == line.TechnicalName);

      if (!string.IsNullOrEmpty(serviceLine.ObjectUrl))
      {
        // Reads the first table of the line's object page; each row's name and type become one
        // parameter.
        foreach (var t in GetTableRowsFromHtml(serviceLine.ObjectUrl, false))
        {
          var name = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
          var value = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[1];

          // Removing the nullable prefix and every &gt; leaves either a plain type name or an <a
          // href="...">...</a> link.
          value = value.Replace("System.Nullable&lt;", string.Empty).Replace("&gt;", string.Empty);

          var typeValue = string.Empty;

          // For an enum link, TechnicalValue gets the href, which GetParameterOptions later uses.
          // The type is cut to the text after the last dot, minus the 4-character </a>: for <a
          // href="e">A.B</a> (length 19), istart is 14 and iend is 15, giving B.
          if (value.Contains("a href") && value.Contains("Enum"))
          {
            typeValue = value.Substring(9, value.IndexOf("\">") - 9);

            var istart = value.LastIndexOf(".") + 1;
            var iend = value.Length - 4;
            value = value.Substring(value.LastIndexOf(".") + 1, iend - istart);
          }

          parameters.Rows.Add(name, name, typeValue, value);
        }
      }

      // Fields of sub-header lines whose HeaderNodeId equals this line's NodeId are appended,
      // recursing down the tree.
      AddSubLineProperties(parameters, msGpServiceDestination, msGpServiceDestination.ServiceLines.Where(x => x.HeaderNodeId == serviceLine.NodeId).ToList(), serviceLine);

      return parameters;
    }

    /// <summary>
    /// Adds the sub line properties.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    /// <param name="destination">The destination.</param>
    /// <param name="lines">The lines.</param>
    /// <param name="headerLine">The header line.</param>
    private void AddSubLineProperties(DataTable parameters, MsGpServiceDestination destination, IList<MsGpServiceLine> lines, MsGpServiceLine headerLine)
    {
      foreach (var line in lines)
      {
        foreach (var t in GetTableRowsFromHtml(line.ObjectUrl, false))
        {
          var name = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
          // Field technical names are prefixed with the owning line's display name, so Amount on
          // line Taxes becomes Taxes_Amount.
          var techName = line.DisplayName + "_" + name;

          var value = t.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[1];

          value = value.Replace("System.Nullable&lt;", string.Empty).Replace("&gt;", string.Empty);

          var typeValue = string.Empty;

          if (value.Contains("a href") && value.Contains("Enum"))
          {
            typeValue = value.Substring(9, value.IndexOf("\">") - 9);

            var istart = value.LastIndexOf(".") + 1;
            var iend = value.Length - 4;
            value = value.Substring(value.LastIndexOf(".") + 1, iend - istart);
          }
          // TechnicalValue packs the enum URL (empty if none), the parent header path and the line
          // name; for enum URL u on line Taxes under header path Lines it is u;Lines:Taxes.
          var headerNamesForDataPicker = $"{typeValue};{headerLine.HeaderNames}:{line.DisplayName}";
          parameters.Rows.Add(name, techName, headerNamesForDataPicker, value);
        }

        // Descends to lines whose HeaderNodeId is this line's NodeId, passing this line as their
        // header.
        AddSubLineProperties(parameters, destination, destination.ServiceLines.Where(x => x.HeaderNodeId == line.NodeId).ToList(), line);
      }
    }

    /// <summary>
    /// Gets a data table containing the parameter options from the metadata in the Dynamics GP SBA Service.
    /// </summary>
    /// <param name="technicalValue">The technical value.</param>
    /// <returns></returns>
    public DataTable GetParameterOptions(string technicalValue)
    {
      var dtOption = new DataTable("Options");
      dtOption.Columns.Add("DisplayValue");
      dtOption.Columns.Add("ReturnValue");

      // A null or empty value returns an empty table without making a request.
      if (!string.IsNullOrEmpty(technicalValue))
      {
        var response = Client.GetAsync(technicalValue).Result;
        response.EnsureSuccessStatusCode();

        var xmldoc = new HtmlDocument();
        xmldoc.LoadHtml(response.Content.ReadAsStringAsync().Result);

        // Every data row of every table on the enum page becomes one option.
        foreach (var row in xmldoc
          .DocumentNode
          .SelectNodes("//table//tr[td]"))
        {
          var drow = dtOption.NewRow();
          // Display and return value both take the first cell's inner HTML.
          drow["DisplayValue"] = row.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
          drow["ReturnValue"] = row.SelectNodes("td").Select(x => x.InnerHtml).ToArray()[0];
          dtOption.Rows.Add(drow);
        }
      }

      return dtOption;
    }
  }
}
