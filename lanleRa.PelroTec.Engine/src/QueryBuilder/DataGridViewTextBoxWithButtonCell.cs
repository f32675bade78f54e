/*
 * Gives a grid column text cells whose editor shows a dots button docked at the right of the
 * editing panel. The column installs the cell as its template, and the cell names the editing
 * control and loads the cell's string value into it. The editing control builds the button on
 * first prepare, narrows itself to end left of it and raises ButtonClicked on press. Hiding the
 * editor disposes the button, so each edit starts with a new one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
  internal sealed class TextBoxWithButtonColumn : DataGridViewTextBoxColumn {
    public TextBoxWithButtonColumn() {
      CellTemplate = new TextBoxWithButtonCell();
    }

    public override DataGridViewCell CellTemplate {
      get {
        return base.CellTemplate;
      }
      set {
        if (value != null && !value.GetType().IsAssignableFrom(typeof(TextBoxWithButtonCell)))
          throw new InvalidCastException("Must be a TextBoxWithButtonCell");
        base.CellTemplate = value;
      }
    }
  }

  internal class TextBoxWithButtonCell : DataGridViewTextBoxCell {

    public override void InitializeEditingControl(int rowIndex, 
      object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, 
          dataGridViewCellStyle);
      TextBoxWithButtonEditingControl ctl = DataGridView.EditingControl as 
          TextBoxWithButtonEditingControl;
      if (ctl != null)
        ctl.Text = (string)GetValue(rowIndex);
    }

    public override Type EditType {
      get {
        return typeof( TextBoxWithButtonEditingControl );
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

  internal class TextBoxWithButtonEditingControl : DataGridViewTextBoxEditingControl,
      IEditingControlWithAdditionalButton {

    private Button _button;

    public event EventHandler ButtonClicked;

    public Button Button {
      get { return _button; }
    }

    public override void PrepareEditingControlForEdit(bool selectAll) {
      base.PrepareEditingControlForEdit(selectAll);
      if (Parent != null) {
        if (Button == null) {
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

        // Removing the handler first keeps this Width change from re-entering ResizeEventHandler
        // and keeps the handler from being attached twice. Example: button Left 181 and editor
        // Left 0 give Width 179, leaving a 2-pixel gap.
        Resize -= ResizeEventHandler;
        Width = _button.Left - 2 - Left;
        Resize += ResizeEventHandler;
      }
    }

    /// <summary>
    /// Repeats the narrowing whenever the grid resizes the editor.
    /// </summary>
    private void ResizeEventHandler(object sender, EventArgs e) {
      if (_button != null) {
        Resize -= ResizeEventHandler;
        Width = _button.Left - 2 - Left;
        Resize += ResizeEventHandler;
      }
    }

    private void ButtonClickEventHandler(object sender, EventArgs e) {
      if (ButtonClicked != null)
        ButtonClicked(this, EventArgs.Empty);
      // Returns focus to the editor after the click.
      Focus();
    }

    protected override void OnVisibleChanged(EventArgs e) {
      base.OnVisibleChanged(e);
      // Removes, unhooks and disposes the button; the null field makes the next prepare build a
      // new one.
      if (!Visible && _button != null) {
        if (Parent != null) {
          Parent.Controls.Remove(_button);
        }
        _button.Click -= ButtonClickEventHandler;
        Image image = _button.Image;
        _button.Dispose();
        if (image != null)
          image.Dispose();
        _button = null;
      }
    }
  }
}
