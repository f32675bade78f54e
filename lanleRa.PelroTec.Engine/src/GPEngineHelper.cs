/*
 * Installs template packages into a destination setup. WizardSettings holds the wizard's choices
 * (packages, target folder, company id, organisation, companies, users, language) and a DataHelper
 * used for every database call. GetInterCompanies and GetUsers load pick lists from the DYNAMICS
 * database, and the caller marks items as Selected. Install then walks each selected package and,
 * for each content kind present, saves and registers data sources, imports maps and grants map
 * access, writes source files, and publishes CRM customisations. Three events report progress at
 * package, content kind and item level as it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using lanleRa.PelroTec.Crm;
using lanleRa.PelroTec.Crm.CrmNetwork;

namespace lanleRa.PelroTec.Engine
{
    public class WizardSettings
    {
        private List<TemplatePackage> _templatePackages;
        private string _filePath;
        private string _destinationCompanyId;
        private string _destinationOrganisation;
        private List<InterCompany> _interCompanies;
        /// <summary>
        /// This connection serves every query here and is handed to data sources and maps during
        /// Install; only the constructor sets it.
        /// </summary>
        private DataHelper _dataHelper;
        private List<UserSecurity> _users;
        private short _languageId;
        private bool _cancelled;

        public short LanguageId
        {
            get { return _languageId; }
            set { _languageId = value; }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
            set { _cancelled = value; }
        }

        public List<TemplatePackage> TemplatePackages
        {
            get { return _templatePackages; }
            set { _templatePackages = value; }
        }

        public List<InterCompany> InterCompanies
        {
            get { return _interCompanies; }
            set { _interCompanies = value; }
        }

        public List<UserSecurity> Users
        {
            get { return _users; }
            set { _users = value; }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string DestinationOrganisation
        {
            get { return _destinationOrganisation; }
            set { _destinationOrganisation = value; }
        }

        public string DestinationCompanyId
        {
            get { return _destinationCompanyId; }
            set { _destinationCompanyId = value; }
        }

        public DataHelper DataHelper { get { return _dataHelper; } }

        public event TemplatePackageInstallStartedEventHandler TemplatePackageInstallStarted;
        public event TemplatePackageTypeInstallStartedEventHandler TemplatePackageTypeInstallStarted;
        public event TemplatePackageItemInstallStartedEventHandler TemplatePackageItemInstallStarted;

        /// <summary>
        /// Starts with empty lists and empty strings rather than nulls, so the Has* checks and
        /// Install loops work before anything is loaded.
        /// </summary>
        public WizardSettings(DataHelper helper, short languageId)
        {
            _templatePackages = new List<TemplatePackage>();
            _dataHelper = helper;
            _destinationCompanyId = string.Empty;
            _interCompanies = new List<InterCompany>();
            _users = new List<UserSecurity>();
            _filePath = string.Empty;
            _destinationOrganisation = string.Empty;
            _languageId = languageId;
            _cancelled = false;
        }

        /// <summary>
        /// Each TemplatePackagesHave* method asks every package, selected or not, and returns true
        /// at the first hit; with no packages it returns false.
        /// </summary>
        public bool TemplatePackagesHaveMaps()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasMaps())
                    return true;
            }

            return false;
        }

        public bool TemplatePackagesHaveCrmRealTimeDataSources()
        {           
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasMsCrmRealTimeDataSource())
                    return true;
            }
                       
            return false;
        }

        public bool TemplatePackagesHaveGpRealTimeDataSources()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasMsGPRealTimeDataSources())
                    return true;
            }

            return false;
        }

        public bool TemplatePackagesHaveCrmCustomisations()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasCrmCustomisations())
                    return true;
            }

            return false;
        }

        public bool TemplatePackagesHaveSourceFiles()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasSourceFiles())
                    return true;
            }

            return false;            
        }

        public bool TemplatePackagesHaveCrmMaps()
        {
            foreach (TemplatePackage package in _templatePackages)
            {

                if (package.HasCrmDestinationMaps())
                    return true;
            }
            return false;            
        }

        public bool TemplatePackagesHaveGpMaps()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (package.HasGPDestinationMaps())
                    return true;
            }
            return false;            
        }

        /// <summary>
        /// Discards any earlier list and rebuilds it from the company table, one entry per row,
        /// with trimmed values, Selected false and an empty Map. The new list is also what map
        /// imports receive through map_MapPropertyNeeded.
        /// </summary>
        public List<InterCompany> GetInterCompanies()
        {
            _interCompanies = null;
          
            _interCompanies = new List<InterCompany>();

            DataSet ds = new DataSet();
            // @@SERVERNAME adds the SQL Server instance name to every row.
            _dataHelper.Execute = "SELECT CMPNYNAM as CompanyName,INTERID as InterId,@@SERVERNAME as Instance FROM DYNAMICS.dbo.SY01500";
            ds = _dataHelper.FillDataSet();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                InterCompany cmp = new InterCompany();
                string companyId = dr["InterId"].ToString().Trim();
                cmp.Map = string.Empty;
                cmp.CompanyID = companyId;
                cmp.CompanyName = dr["CompanyName"].ToString().Trim();
                cmp.InstanceName = dr["Instance"].ToString().Trim();
                cmp.Selected = false;

                _interCompanies.Add(cmp);
            }

            return _interCompanies;
        }

        /// <summary>
        /// Rebuilds the user list from the DYNAMICS user table; Install later grants map access
        /// only to the users marked Selected.
        /// </summary>
        public List<UserSecurity> GetUsers()
        {
            _users = null;

            _users = new List<UserSecurity>();

            DataSet ds = new DataSet();
            _dataHelper.Execute = "SELECT USERID,USERNAME FROM DYNAMICS.dbo.SY01400";
            ds = _dataHelper.FillDataSet();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                UserSecurity user = new UserSecurity(dr["USERID"].ToString().Trim(), dr["USERNAME"].ToString().Trim());
                _users.Add(user);
            }           

            return _users;
        }

        /// <summary>
        /// Handles packages in list order. Within a package the content kinds follow a fixed order:
        /// CRM data sources, GP data sources, maps, source files, CRM customisations. Each kind
        /// raises a type event with its item count, and each item raises an item event before its
        /// work starts. An exception from a save, import, write or publish ends the loop, and the
        /// items done before it stay installed.
        /// </summary>
        public void Install()
        {
            foreach (TemplatePackage package in _templatePackages)
            {
                if (!package.Selected)
                    continue;

                // The count comes from TypeCount and equals the number of type events that will
                // follow for this package.
                this.OnTemplatePackageInstallStarted(
                    new TemplatePackageInstallStartedEventArgs(package.Name,this.TypeCount(package)));

                if (package.HasMsCrmRealTimeDataSource())
                {
                    this.OnTemplatePackageTypeInstallStarted(
                        new TemplatePackageTypeInstallStartedEventArgs("Microsoft Dynamics CRM Data Source",package.MsCRMRealTimeDataSources.Count ));

                    foreach (MsCrmRealTimeDataSource source in package.MsCRMRealTimeDataSources)
                    {
                        this.OnTemplateItemInstalStarted(
                        new TemplatePackageItemInstallStartedEventArgs(source.EntityDescription));

                        // Each source gets the destination organisation, the shared connection, a
                        // new MessageHelper and the language before Save, and Register runs after
                        // Save.
                        source.OrganisationName = _destinationOrganisation;
                        source.Connection = _dataHelper;
                        source.MessageHelper = new MessageHelper(_dataHelper);
                        source.LanguageID = _languageId;
                        source.Save();
                        source.Register(true);
                    }
                }
                if (package.HasMsGPRealTimeDataSources())
                {
                    this.OnTemplatePackageTypeInstallStarted(
                        new TemplatePackageTypeInstallStartedEventArgs("Microsoft Dynamics GP Data Source",package.MsGPRealTimeDataSources.Count));
                    foreach (MsGpRealTimeDataSource source in package.MsGPRealTimeDataSources)
                    {
                        this.OnTemplateItemInstalStarted(
                        new TemplatePackageItemInstallStartedEventArgs(source.EntityDescription));
                        
                        // GP sources get the same setup as CRM ones, except that no organisation
                        // name is set.
                        source.Connection = _dataHelper;
                        source.MessageHelper = new MessageHelper(_dataHelper);
                        source.LanguageID = _languageId;
                        
                        source.Save();
                        source.Register(true);
                    }
                }
                if (package.HasMaps())
                {
                    this.OnTemplatePackageTypeInstallStarted(
                        new TemplatePackageTypeInstallStartedEventArgs("PelroTec Maps",package.Maps.Count));

                    foreach (Map map in package.Maps)
                    {
                        this.OnTemplateItemInstalStarted(
                        new TemplatePackageItemInstallStartedEventArgs(map.MapID));

                        // The handler is attached before Import, so the map can ask for the
                        // organisation, the company list and the company id while it imports.
                        map.MapImportPropertyNeeded += new Map.MapImportPropertyNeededEventHandler(map_MapPropertyNeeded);
                        this.ChangeDataSourcePath(map);
                        // The date passed is today with the time part dropped, and the user string
                        // is the fixed value "sa".
                        map.Import(this._dataHelper,this._languageId,"sa",new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day));
                        
                        // Adds one security row for each selected user, all for the single
                        // destination company.
                        foreach (UserSecurity user in this._users)
                        {
                            if (user.Selected)
                            {
                                this.CreateMapSecurityRecord(user.UserID, this._destinationCompanyId, map.MapID);
                            }
                        }
                    }
                }

                if (package.HasSourceFiles())
                {
                    this.OnTemplatePackageTypeInstallStarted(
                        new TemplatePackageTypeInstallStartedEventArgs("Source Files",package.SourceFiles.Count));
                    foreach (SourceFile src in package.SourceFiles)
                    {
                        this.OnTemplateItemInstalStarted(
                        new TemplatePackageItemInstallStartedEventArgs(src.Name));

                        // FileMode.Create overwrites an existing file of the same name, and the
                        // whole byte array is written in one call.
                        FileStream fs = new FileStream(this.GetSourceFilePath(src.Name), FileMode.Create);
                        fs.Write(src.DownloadedInfo, 0, src.DownloadedInfo.Length);
                        fs.Close();
                    }
                }

                if (package.HasCrmCustomisations())
                {
                    // One CrmHelper, built from a Setup over the shared connection, publishes
                    // every customisation document in the package to the destination organisation.
                    CrmHelper helper = new CrmHelper(new Setup(this._dataHelper));
                    this.OnTemplatePackageTypeInstallStarted(
                        new TemplatePackageTypeInstallStartedEventArgs("Microsoft CRM Customizations",package.CrmCustomisations.Count));
                    foreach (XmlDocument xmlDoc in package.CrmCustomisations)
                    {
                        // XmlDocument.Name is always "#document", so every item event of this kind
                        // carries that same name.
                        this.OnTemplateItemInstalStarted(
                        new TemplatePackageItemInstallStartedEventArgs(xmlDoc.Name));

                        helper.PublishCustomisations(this._destinationOrganisation, xmlDoc);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves name under _filePath with Path.GetFullPath, which collapses .. segments, and
        /// throws IOException if the result does not start with the folder itself. For example,
        /// folder C:\Out and name a.txt give C:\Out\a.txt, while ..\a.txt gives C:\a.txt and is
        /// refused. The trailing backslash on the base stops a sibling such as C:\Out2 from passing
        /// the prefix test, which ignores case.
        /// </summary>
        private string GetSourceFilePath(string name)
        {
            string baseFolder = Path.GetFullPath(this._filePath + "\\");
            string target = Path.GetFullPath(this._filePath + "\\" + name);
            if (!target.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new IOException(string.Format("Source file name '{0}' resolves outside the target folder.", name));
            return target;
        }

        /// <summary>
        /// For Excel 2007, Excel 2003 and text file sources, this replaces the folder part of the
        /// stored path with _filePath and keeps the file name; other source types are left alone.
        /// The expression reduces to Substring(0, index) at the last backslash: C:\Data\book.xlsx
        /// gives index 7 and folder C:\Data, and with _filePath D:\In the result is
        /// D:\In\book.xlsx. A path with no backslash gives index -1, and Substring then throws.
        /// </summary>
        private void ChangeDataSourcePath(Map map)
        {
            if (map.DataSource is Excel2007DataSource)
            {
                Excel2007DataSource ds = map.DataSource as Excel2007DataSource;
                int index = ds.Workbook.LastIndexOf("\\");
                string path = ds.Workbook.Substring(0, ds.Workbook.Length - (ds.Workbook.Length - index));

                ds.Workbook = ds.Workbook.Replace(path, this._filePath);
            }

            if (map.DataSource is Excel2003DataSource)
            {
                Excel2003DataSource ds = map.DataSource as Excel2003DataSource;
                int index = ds.Workbook.LastIndexOf("\\");
                string path = ds.Workbook.Substring(0, ds.Workbook.Length - (ds.Workbook.Length - index));

                ds.Workbook = ds.Workbook.Replace(path, this._filePath);
            }

            if (map.DataSource is TextFileDataSource)
            {
                TextFileDataSource ds = map.DataSource as TextFileDataSource;
                int index = ds.Path.LastIndexOf("\\");
                string path = ds.Path.Substring(0, ds.Path.Length - (ds.Path.Length - index));

                ds.Path = ds.Path.Replace(path, this._filePath);
            }
        }

        /// <summary>
        /// Doubles single quotes in each value so they stay inside the SQL string literals. It then
        /// sends one batch that deletes any row for this user, company and map before inserting it,
        /// so repeated installs leave a single row. Both statements look up the company's CMPANYID
        /// from its INTERID.
        /// </summary>
        private void CreateMapSecurityRecord(string userID, string companyID, string mapID)
        {
            string user = userID.Trim().Replace("'", "''");
            string company = companyID.Trim().Replace("'", "''");
            string mapId = mapID.Trim().Replace("'", "''");

            this._dataHelper.Execute = " DELETE FROM DYNAMICS.dbo.SC60600 WHERE USERID = '" + user +
                      "' and CMPANYID = (SELECT CMPANYID FROM DYNAMICS.dbo.SY01500 WHERE INTERID = '" + company +
            "') and MAPID = '" + mapId + "'" +
                       "  INSERT DYNAMICS.dbo.SC60600 SELECT '" + user + "',(SELECT CMPANYID FROM DYNAMICS.dbo.SY01500 WHERE INTERID = '"
                      + company + "') AS COMPANY,'" + mapId + "'";

            this._dataHelper.ExecuteNonQuery();

        }

        /// <summary>
        /// Answers the map's requests by property name: Orginisation, spelled as the map asks for
        /// it, gets the organisation; InterCompanies gets the current company list; InterCompanyID
        /// gets the destination company id. Any other name leaves PropertyNeededValue untouched.
        /// </summary>
        private void map_MapPropertyNeeded(object sender, MapImportPropertyNeededEventArgs e)
        {
            if (e.Property.Name == "Orginisation")
            {
                e.PropertyNeededValue = this._destinationOrganisation;
                return;
            }

            if (e.Property.Name == "InterCompanies")
            {
                e.PropertyNeededValue = this._interCompanies;
                return;
            }

            if (e.Property.Name == "InterCompanyID")
            {
                e.PropertyNeededValue = this._destinationCompanyId;
                return;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns each true into 1 and each false into 0, so a package with only
        /// maps and source files gives 2.
        /// </summary>
        private int TypeCount(TemplatePackage package)
        {
            return Convert.ToInt32(package.HasCrmCustomisations()) +
                Convert.ToInt32(package.HasSourceFiles()) + Convert.ToInt32(package.HasMaps()) +
                Convert.ToInt32(package.HasMsGPRealTimeDataSources()) +
                Convert.ToInt32(package.HasMsCrmRealTimeDataSource());
                
        }

        /// <summary>
        /// Counts the packages flagged Selected, which are the only ones Install processes.
        /// </summary>
        public int NumberOfSelectedPackages()
        {
            int count = 0;
            foreach (TemplatePackage package in this._templatePackages)
            {
                if (package.Selected)
                    count++;
            }
            return count;
        }

        public delegate void TemplatePackageInstallStartedEventHandler(object sender, TemplatePackageInstallStartedEventArgs e);
        public delegate void TemplatePackageTypeInstallStartedEventHandler(object sender, TemplatePackageTypeInstallStartedEventArgs e);
        public delegate void TemplatePackageItemInstallStartedEventHandler(object sender, TemplatePackageItemInstallStartedEventArgs e);

        /// <summary>
        /// Each On* method raises its event only when a handler is attached, with this object as
        /// sender.
        /// </summary>
        protected virtual void OnTemplatePackageInstallStarted(TemplatePackageInstallStartedEventArgs e)
        {
            if (TemplatePackageInstallStarted != null)
                TemplatePackageInstallStarted(this,e);
        }

        protected virtual void OnTemplatePackageTypeInstallStarted(TemplatePackageTypeInstallStartedEventArgs e)
        {
            if (TemplatePackageTypeInstallStarted != null)
                TemplatePackageTypeInstallStarted(this, e);
        }

        protected virtual void OnTemplateItemInstalStarted(TemplatePackageItemInstallStartedEventArgs e)
        {
            if (TemplatePackageItemInstallStarted != null)
                TemplatePackageItemInstallStarted(this, e);
        }
    }

    /// <summary>
    /// Name is the content kind label that Install passes, and Count is the number of items of that
    /// kind.
    /// </summary>
    public class TemplatePackageTypeInstallStartedEventArgs : EventArgs 
    {
        public string Name;
        public int Count;

        public TemplatePackageTypeInstallStartedEventArgs(string name, int count)
        {
            Name = name;
            Count = count;
        }
    }

    public class TemplatePackageItemInstallStartedEventArgs : EventArgs
    {
        public string Name;

        public TemplatePackageItemInstallStartedEventArgs(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Count is the number of content kinds in the package, as computed by TypeCount.
    /// </summary>
    public class TemplatePackageInstallStartedEventArgs : EventArgs
    {
        public string Name;
        public int Count;

        public TemplatePackageInstallStartedEventArgs(string name, int count)
        {
            Name = name;
            Count = count;
        }
    }

    /// <summary>
    /// GetSourceFilePath joins Name onto the target folder, and DownloadedInfo is written as the
    /// file's whole content.
    /// </summary>
    public struct SourceFile
    {
        public string Name;
        public byte[] DownloadedInfo;

        public SourceFile(byte[] downloadedInfo, string name)
        {
            Name = name;
            DownloadedInfo = downloadedInfo;            
        }
    }
}
