/*
 * Holds a table name and an optional field name for a combo-box entry, shown as table.field unless
 * the table is an asterisk or the field is empty.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal class CustomComboBoxItem {
    public string Table;
    public string Field;

    public CustomComboBoxItem(string table) {
      Table = table;
      Field = null;
    }

    public CustomComboBoxItem(string table, string field) {
      Table = table;
      Field = field;
    }

    public override string ToString() {
      if (Table != "*" && !string.IsNullOrEmpty(Field))
        return Table + "." + Field;
      return Table;
    }
  }
}
