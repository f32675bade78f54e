/*
 * Gives a grid combo-box column cells whose editor shows a dots button docked at the right of the
 * editing panel. The column installs the cell as its template, and the cell names the editing
 * control and loads the string value. The editing control builds the button on first prepare and
 * narrows itself to end left of it. Each drop-down widens the list to span the box and the button
 * together, and hiding the editor disposes the button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal sealed class ComboBoxWithButtonColumn : DataGridViewComboBoxColumn {
    public ComboBoxWithButtonColumn() {
      CellTemplate = new ComboBoxWithButtonCell();
    }

    public override DataGridViewCell CellTemplate {
      get {
        return base.CellTemplate;
      }
      set {
        if (value != null && !value.GetType().IsAssignableFrom(typeof(ComboBoxWithButtonCell)))
          throw new InvalidCastException("Must be a ComboBoxWithButtonCell");
        base.CellTemplate = value;
      }
    }
  }

  internal class ComboBoxWithButtonCell : DataGridViewComboBoxCell {
    
    public override void InitializeEditingControl(int rowIndex, 
        object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, 
          dataGridViewCellStyle);
      ComboBoxWithButtonEditingControl ctl = DataGridView.EditingControl as 
          ComboBoxWithButtonEditingControl;
      if (ctl != null)
        ctl.Text = (string)GetValue(rowIndex);
    }

    public override Type EditType {
      get {
        return typeof(ComboBoxWithButtonEditingControl);
      }
    }

    public override Type ValueType {
      get {
        return typeof(string);
      }
    }

    public override object DefaultNewRowValue {
      get {
        return string.Empty;
      }
    }
  }

  internal class ComboBoxWithButtonEditingControl : DataGridViewComboBoxEditingControl,
      IEditingControlWithAdditionalButton {
    
    private Button _button;

    public event EventHandler ButtonClicked;
    
    public Button Button {
      get { return _button; }
    }

    public override void PrepareEditingControlForEdit(bool selectAll) {
      base.PrepareEditingControlForEdit(selectAll);
      if (this.Parent != null) {
        if (_button == null) {
          _button = new Button();
          _button.Size = new Size(19, this.Height);
          _button.TabStop = false;
          _button.Visible = true;
          _button.Dock = DockStyle.Right;
          _button.Image = Properties.Resources.dots.ToBitmap();
          _button.Name = "Button";
          _button.BackColor = SystemColors.Control;
          _button.Click += ButtonClickEventHandler;

          Parent.Controls.Add(_button);
        }

        // Both handlers are removed before the Width change so neither runs on it, and removing
        // before adding keeps repeated prepares from attaching them twice.
        DropDown -= DropDownEventHandler;
        Resize -= ResizeEventHandler;
        Width = _button.Left - 1 - Left;
        Resize += ResizeEventHandler;
        DropDown += DropDownEventHandler;
      }
    }

    private void DropDownEventHandler(object sender, EventArgs e) {
      // Example: box Width 180 and button Width 19 give a 200-pixel list, as wide as the box plus
      // the button.
      DropDownWidth = Width + _button.Width + 1;
    }

    private void ResizeEventHandler(object sender, EventArgs e) {
      if (_button != null) {
        DropDown -= DropDownEventHandler;
        Resize -= ResizeEventHandler;
        // Stores the width before narrowing as the list width, then narrows the box to end 2
        // pixels left of the button.
        DropDownWidth = Width;
        Width = _button.Left - 2 - Left;
        Resize += ResizeEventHandler;
        DropDown += DropDownEventHandler;
      }
    }

    private void ButtonClickEventHandler(object sender, EventArgs e) {
      if (ButtonClicked != null)
        ButtonClicked(this, EventArgs.Empty);
      Focus();
    }

    protected override void OnVisibleChanged(EventArgs e) {
      base.OnVisibleChanged(e);
      // Hiding ends the edit: the button is removed, unhooked and disposed, and the null field
      // makes the next prepare build a new one.
      if (!Visible && _button != null) {
        if (Parent != null) {
          Parent.Controls.Remove(_button);
        }
        _button.Click -= ButtonClickEventHandler;
        if (_button.Image != null)
          _button.Image.Dispose();
        _button.Dispose();
        _button = null;
      }
    }
  }
}
