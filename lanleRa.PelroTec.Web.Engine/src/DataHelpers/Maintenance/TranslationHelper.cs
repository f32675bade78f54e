/*
 * Maps translation tables between the stored entity and the view model. Loading copies a table's
 * id, display name, description and each line's id, from value and to value into a
 * TranslationTableModel.
 * Saving parses posted JSON, fetches or creates the table, applies each posted line as a delete,
 * insert or update, then calls Save once. The two methods share no state.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Web.Engine.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace lanleRa.PelroTec.Web.Engine.DataHelpers.Maintenance
{
    public static class TranslationHelper
    {
        /// <summary>
        /// When no table matches tableId, an empty model is returned rather than null, and
        /// tableLines is never set.
        /// </summary>
        public static TranslationTableModel LoadTranslationTable(string tableId)
        {
            var translationTableModel = new TranslationTableModel();
            var translationTableLineModels = new List<TranslationTableLineModel>();
            var translationTable = TranslationTable.Get<TranslationTable>(tableId);
            
            if (translationTable != null)
            {
                translationTableModel.id = translationTable.Id;
                translationTableModel.tableName = translationTable.DisplayName;
                translationTableModel.description = translationTable.Description;

                // Line ids become strings here, and SaveTranslationTable matches lines by
                // comparing those strings.
                foreach (var line in translationTable.Lines)
                {
                    translationTableLineModels.Add(new TranslationTableLineModel
                    {
                        id = line.Id.ToString(),
                        fromValue = line.FromValue,
                        toValue = line.ToValue
                    });
                }
                translationTableModel.tableLines = translationTableLineModels.ToArray();

            }

            return translationTableModel;

        }

        /// <summary>
        /// Returns true only if parsing, the line changes and Save all complete; any exception
        /// gives false.
        /// </summary>
        public static bool SaveTranslationTable(string model)
        {
            try
            {
                dynamic modeldata = JsonConvert.DeserializeObject(model);

                // An unknown id creates a new table with that id and an empty line list.
                TranslationTable tableData = (TranslationTable.Get<TranslationTable>(modeldata.id.Value) ?? new TranslationTable { Id = modeldata.id.Value, Lines = new List<TranslationTableLine>() });
                tableData.DisplayName = modeldata.tableName.Value;
                tableData.Description = modeldata.description.Value;

                var tableLines = modeldata.tableLines;
                // A flagged line whose id is in the table is removed, an unflagged line with no id
                // is added, and an unflagged line with a known id is overwritten. Any other line
                // changes nothing.
                foreach (var line in tableLines)
                {
                    // remove
                    if (line._destroy.Value && !string.IsNullOrEmpty(line.id.Value) && tableData.Lines.Any(t => t.Id.ToString() == line.id.Value))
                    {
                        {
                            var lineToRemove = tableData.Lines.First(t => t.Id.ToString() == line.id.Value);
                            tableData.Lines.Remove(lineToRemove);
                        };
                    }
                    if (string.IsNullOrEmpty(line.id.Value) && !line._destroy.Value)
                    {
                        {
                            tableData.Lines.Add(new TranslationTableLine(tableData, line.fromValue.Value, line.toValue.Value));
                        };
                    }
                    if (!string.IsNullOrEmpty(line.id.Value) && !line._destroy.Value && tableData.Lines.Any(t => t.Id.ToString() == line.id.Value))
                    {
                        var current = tableData.Lines.First(t => t.Id.ToString() == line.id.Value);
                        current.FromValue = line.fromValue.Value;
                        current.ToValue = line.toValue.Value;
                    }
                }
                tableData.Save();
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
    }
}
