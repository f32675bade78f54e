/*
 * Keeps the chosen language and a cache of XML language documents keyed by language id, and uses
 * them to translate forms, user controls and single strings. Each lookup resolves "Auto" to the
 * thread's UI culture, loads the embedded resource the first time a cached entry is empty, and
 * then scans the document's top-level "form" or "string" elements for a matching id attribute.
 * Callers get their own default text back when no entry matches. More languages can be loaded from
 * a file, stream or string, and the root element's id attribute decides which cache slot each one
 * fills.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class Localizer
    {
        /// <summary>
        /// Holds "Auto", "Default" or a cache key; "Auto" is resolved again on every lookup, so it
        /// follows later UI culture changes.
        /// </summary>
        string fLanguageId;
        /// <summary>
        /// A null value means the language is known but not yet loaded; GetLanguageData fills it
        /// lazily.
        /// </summary>
        System.Collections.Generic.Dictionary<string, XmlDocument> fLanguageCache;

        public readonly System.Collections.Generic.List<string> Languages;

        public string Language { get { return fLanguageId; } set { SetLanguage(value); } }

        public Localizer()
            : base()
        {
            Languages = new System.Collections.Generic.List<string>();
            Languages.Add("Auto");
            Languages.Add("Default");
            Languages.Add("pl");
            Languages.Add("ru");
            fLanguageCache = new System.Collections.Generic.Dictionary<string, XmlDocument>();
            // Only ids present as keys are ever loaded from embedded resources, so each built-in
            // language must be registered here with a null entry.
            fLanguageCache.Add("Auto", null);
            fLanguageCache.Add("Default", null);
            fLanguageCache.Add("pl", null);
            fLanguageCache.Add("ru", null);
            fLanguageId = "Auto";
        }

        /// <summary>
        /// For example, "pl-PL" is not a key, so it is cut to "pl", which matches; "de-DE" becomes
        /// "de", which is not a key, so the result is "Default".
        /// </summary>
        private string GetAutoLanguage()
        {
            string s = Thread.CurrentThread.CurrentUICulture.Name;
            if (fLanguageCache.ContainsKey(s))
                return s;

            if (s.Length > 2)
            {
                s = s.Substring(0, 2);

                if (fLanguageCache.ContainsKey(s))
                    return s;
            }

            return "Default";
        }

        /// <summary>
        /// Returns null for an unknown id, or when the resource is missing or fails to parse.
        /// </summary>
        private XmlDocument GetLanguageData(string language)
        {
            XmlDocument langData = null;
            if (fLanguageCache.ContainsKey(language))
            {
                langData = fLanguageCache[language];
                if (langData == null)
                {
                    // A failed load leaves the entry null, so the load is tried again on every
                    // later call.
                    LoadLanguageFromResources(language);
                    langData = fLanguageCache[language];
                }
            }
            return langData;
        }

        public void LocalizeForm(Form form)
        {
            string languageId = fLanguageId;
            if (languageId == "Auto")
                languageId = GetAutoLanguage();
            XmlDocument langData = GetLanguageData(languageId);

            if (langData != null)
            {
                // Only the first "form" element whose id equals the form's Name is applied,
                // because of the break below.
                foreach (XmlNode node in langData.DocumentElement.ChildNodes)
                    if ((node.Name == "form") && (node.Attributes["id"] != null) && (node.Attributes["id"].Value == form.Name))
                    {
                        if (node.Attributes["title"] != null)
                            form.Text = node.Attributes["title"].Value;

                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            // A child without an id attribute, such as a comment, is skipped.
                            string controlName = subNode.Attributes?["id"]?.Value;
                            string controlText = subNode.InnerText;
                            if (controlName != null && controlText != null)
                                FindAndLocalizeControl(form.Controls, controlName, controlText);
                        }
                        break;
                    }
            }
        }

        public void LocalizeUserControl(UserControl userControl)
        {
            string languageId = fLanguageId;
            if (languageId == "Auto")
                languageId = GetAutoLanguage();
            XmlDocument langData = GetLanguageData(languageId);

            if (langData != null)
            {
                foreach (XmlNode node in langData.DocumentElement.ChildNodes)
                    if ((node.Name == "form") && (node.Attributes["id"] != null) && (node.Attributes["id"].Value == userControl.Name))
                    {
                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            string controlName = subNode.Attributes?["id"]?.Value;
                            string controlText = subNode.InnerText;

                            if (controlName != null && controlText != null)
                                FindAndLocalizeControl(userControl.Controls, controlName, controlText);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Searches depth-first by Name: the first match in a collection stops that collection's
        /// loop. The search still goes into the children of every control before that match, so any
        /// nested controls with the same name also get the text.
        /// </summary>
        private void FindAndLocalizeControl(Control.ControlCollection controls, string controlName, string controlText)
        {
            foreach (Control control in controls)
            {
                if (control.Name == controlName)
                {
                    // Trimming removes the whitespace and line breaks around the text that
                    // indented XML content carries.
                    control.Text = controlText.Trim();
                    break;
                }
                else if (control.Controls.Count > 0)
                    FindAndLocalizeControl(control.Controls, controlName, controlText);
            }
        }

        public string GetString(string id, string defaultText)
        {
            return GetString(id, fLanguageId, defaultText);
        }

        /// <summary>
        /// An explicit language id here overrides the Language property for this one lookup.
        /// </summary>
        public string GetString(string id, string languageId, string defaultText)
        {
            string strResult = defaultText;

            if (languageId == "Auto")
                languageId = GetAutoLanguage();
            XmlDocument langData = GetLanguageData(languageId);

            if (langData != null)
            {
                foreach (XmlNode node in langData.DocumentElement.ChildNodes)
                    if ((node.Name == "string") && (node.Attributes["id"] != null) && (node.Attributes["id"].Value == id))
                    {
                        strResult = node.InnerText.Trim();
                        break;
                    }
            }

            return strResult;
        }

        /// <summary>
        /// A non-empty id that is not in the cache leaves the current language unchanged, but the
        /// shared name arrays below are still rebuilt.
        /// </summary>
        private void SetLanguage(string lang)
        {
            if (string.IsNullOrEmpty(lang))
                fLanguageId = "Auto";
            else if ((lang == "Auto") || (lang == "Default"))
                fLanguageId = lang;
            else if (fLanguageCache.ContainsKey(lang))
                fLanguageId = lang;

            // Rebuilds the shared sort and condition name arrays through Helpers.Localizer. Index
            // 0 stays blank and the other entries fall back to the Helpers defaults when no
            // translation exists.
            Helpers.SortTypeNames[0] = "";
            Helpers.SortTypeNames[1] = Helpers.Localizer.GetString("strSortTypeAscending", Helpers.strSortTypeAscending);
            Helpers.SortTypeNames[2] = Helpers.Localizer.GetString("strSortTypeDescending", Helpers.strSortTypeDescending);

            Helpers.ConditionTypes[0] = "";
            Helpers.ConditionTypes[1] = Helpers.Localizer.GetString("strConditionTypeWhere", Helpers.strConditionTypeWhere);
            Helpers.ConditionTypes[2] = Helpers.Localizer.GetString("strConditionTypeHaving", Helpers.strConditionTypeHaving);
        }

        /// <summary>
        /// Resource names take the form "lanleRa.PelroTec.QueryBuilder.&lt;id&gt;.xml". When no
        /// such resource exists the stream is null, and LoadLanguageFromStream returns false.
        /// </summary>
        private bool LoadLanguageFromResources(string languageId)
        {
            string resourceName = "lanleRa.PelroTec.QueryBuilder." + languageId + ".xml";

            Stream stream = null;
            try
            {
                stream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
            }
            catch
            {
                return false;
            }

            using (stream)
                return LoadLanguageFromStream(stream);
        }

        public bool LoadLanguageFromFile(string languageFile)
        {
            Stream stream = null;
            try
            {
                // FileMode.Open fails when the file does not exist; the error is shown to the user
                // and false is returned.
                stream = System.IO.File.Open(languageFile, FileMode.Open);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            using (stream)
                return LoadLanguageFromStream(stream);
        }

        public bool LoadLanguageFromStream(Stream languageStream)
        {
            if (languageStream != null)
            {
                // Sizes the buffer from Length and reads it in one call, which needs a stream that
                // reports its length.
                byte[] buffer = new byte[(int)languageStream.Length];
                int sstart = 0;
                languageStream.Read(buffer, 0, buffer.Length);

                // Check for if contain UTF8 BOM
                if ((buffer.Length >= 3) && (buffer[0] == 0xEF) && (buffer[1] == 0xBB) && (buffer[2] == 0xBF))
                    sstart = 3;

                // The UTF-8 byte order mark is skipped first so that only the XML text reaches the
                // parser.
                string s = System.Text.Encoding.UTF8.GetString(buffer, sstart, buffer.Length - sstart);
                return LoadLanguageFromString(s);
            }

            return false;
        }

        public bool LoadLanguageFromString(string xmlString)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);

                // A root element without an id is rejected and nothing is cached. A document whose
                // id already exists replaces the cached entry, so loading a file with root id "pl"
                // overrides the embedded Polish data.
                if (xmlDoc.DocumentElement.Attributes["id"] != null)
                {
                    string langId = xmlDoc.DocumentElement.Attributes["id"].Value;
                    fLanguageCache[langId] = xmlDoc;

                    if (!Languages.Contains(langId))
                        Languages.Add(langId);

                    return true;
                }
            }
            catch (XmlException ex)
            {
                // Only XML parse errors are caught and shown here; other exceptions reach the
                // caller.
                MessageBox.Show(ex.Message);
            }

            return false;
        }

    }
}
