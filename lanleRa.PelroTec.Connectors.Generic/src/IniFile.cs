/*
 * Written for the build from its caller (SchemaHelper): writes key=value pairs into the sections
 * of an .ini file such as a text driver's Schema.ini, creating the file, the section or the key
 * when missing and replacing the value of an existing key.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lanleRa.PelroTec.Connectors.Generic
{
    public class IniFile
    {
        private readonly string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        public void IniWriteValue(string section, string key, string value)
        {
            var lines = File.Exists(_path) ? new List<string>(File.ReadAllLines(_path)) : new List<string>();
            var header = "[" + section + "]";
            var start = lines.FindIndex(l => string.Equals(l.Trim(), header, StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add(header);
                lines.Add(key + "=" + value);
            }
            else
            {
                var end = start + 1;
                while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
                var at = lines.FindIndex(start + 1, end - start - 1, l => l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
                if (at < 0)
                    lines.Insert(end, key + "=" + value);
                else
                    lines[at] = key + "=" + value;
            }
            File.WriteAllLines(_path, lines);
        }
    }
}
