// Stand-in for DevExpress WinForms (commercial, not served): plain WinForms controls with only the
// types and members that this project calls. It is not DevExpress and draws nothing of its own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl { }

    public class XtraForm : Form { }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { BorderStyle = BorderStyle.FixedSingle; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class SimpleButton : Button { }

    public class TextEdit : TextBox
    {
        readonly RepositoryItemTextEdit _properties = new RepositoryItemTextEdit();
        public RepositoryItemTextEdit Properties { get { return _properties; } }
    }

    /// <summary>A drop-down list of Properties.DataSource, showing DisplayMember; EditValue is the chosen item's ValueMember.</summary>
    public class LookUpEdit : ComboBox
    {
        readonly RepositoryItemLookUpEdit _properties;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            _properties = new RepositoryItemLookUpEdit(this);
        }

        public RepositoryItemLookUpEdit Properties { get { return _properties; } }

        /// <summary>
        /// Setting a value that no item carries makes FindIndex return -1, so SelectedIndex -1
        /// clears the choice; a DevExpress LookUpEdit keeps such an EditValue even when no row
        /// matches it.
        /// </summary>
        public object EditValue
        {
            get { return SelectedItem == null ? null : ValueOf(SelectedItem); }
            set { SelectedIndex = Items.Cast<object>().ToList().FindIndex(i => Equals(ValueOf(i), value)); }
        }

        object ValueOf(object item)
        {
            return TypeDescriptor.GetProperties(item)[_properties.ValueMember].GetValue(item);
        }
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows a plain WinForms MessageBox, not the skinned DevExpress message box.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// A read-only text of the ticked captions with a drop button; the drop-down lists the items
    /// with check boxes, headed by the select-all item when SelectAllItemCaption is set.
    /// </summary>
    public class CheckedComboBoxEdit : UserControl
    {
        readonly RepositoryItemCheckedComboBoxEdit _properties = new RepositoryItemCheckedComboBoxEdit();
        readonly TextBox _text = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        readonly Button _drop = new Button { Text = "v", Dock = DockStyle.Right, Width = 20 };
        readonly CheckedListBox _list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        readonly ToolStripDropDown _dropDown = new ToolStripDropDown();
        bool _filling;

        public CheckedComboBoxEdit()
        {
            Controls.Add(_text);
            Controls.Add(_drop);
            _dropDown.Items.Add(new ToolStripControlHost(_list) { AutoSize = false });
            _dropDown.Closed += (s, e) => _text.Text = string.Join(", ", _properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
            _drop.Click += (s, e) => ShowPopup();
            _list.ItemCheck += list_ItemCheck;
        }

        public RepositoryItemCheckedComboBoxEdit Properties { get { return _properties; } }

        public void ShowPopup()
        {
            _filling = true;
            _list.Items.Clear();
            if (!string.IsNullOrEmpty(_properties.SelectAllItemCaption))
                _list.Items.Add(_properties.SelectAllItemCaption, _properties.Items.Count > 0 && _properties.Items.All(i => i.CheckState == CheckState.Checked));
            foreach (CheckedListBoxItem item in _properties.Items)
                _list.Items.Add(item.Description, item.CheckState);
            _filling = false;
            _list.Font = Font;
            _list.Size = new System.Drawing.Size(Math.Max(Width, 120), Math.Min(_list.Items.Count, 12) * _list.ItemHeight + 6);
            _dropDown.Items[0].Size = _list.Size;
            _dropDown.Show(this, 0, Height);
        }

        void list_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_filling) return;
            int offset = string.IsNullOrEmpty(_properties.SelectAllItemCaption) ? 0 : 1;
            if (e.Index < offset)
            {
                _filling = true;
                for (int i = 1; i < _list.Items.Count; i++) _list.SetItemCheckState(i, e.NewValue);
                _filling = false;
                foreach (CheckedListBoxItem item in _properties.Items) item.CheckState = e.NewValue;
            }
            else
            {
                _properties.Items[e.Index - offset].CheckState = e.NewValue;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; private set; }
    }

    public class CheckedListBoxItem
    {
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; }
    }

    public class CheckedListBoxItemCollection : List<CheckedListBoxItem>
    {
        public void Add(object value, string description, CheckState checkState, bool enabled)
        {
            Add(new CheckedListBoxItem { Value = value, Description = description, CheckState = checkState, Enabled = enabled });
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        readonly System.Windows.Forms.ComboBox _owner;
        public RepositoryItemLookUpEdit(System.Windows.Forms.ComboBox owner) { _owner = owner; }
        public string ValueMember { get; set; }
        public string DisplayMember { get { return _owner.DisplayMember; } set { _owner.DisplayMember = value; } }

        public object DataSource
        {
            // This stub has only a setter, which copies the items once. Later changes to the
            // source do not reach the list, and a null source throws. DevExpress keeps the bound
            // source, returns it from the getter and accepts null.
            set
            {
                _owner.Items.Clear();
                foreach (object item in (System.Collections.IEnumerable)value) _owner.Items.Add(item);
            }
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        readonly CheckedListBoxItemCollection _items = new CheckedListBoxItemCollection();
        readonly List<EditorButton> _buttons = new List<EditorButton>();
        public CheckedListBoxItemCollection Items { get { return _items; } }
        public List<EditorButton> Buttons { get { return _buttons; } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string SelectAllItemCaption { get; set; }

        /// <summary>The ticked values; its ToString() joins them with ", ".</summary>
        public object GetCheckedItems()
        {
            return string.Join(", ", _items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value));
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView { }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        readonly DataGridView _grid;
        public GridView(DataGridView grid) { _grid = grid; }
        public DataGridViewColumnCollection Columns { get { return _grid.Columns; } }

        public int[] GetSelectedRows()
        {
            return _grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Row handles here are DataGridView row indexes, so a handle out of range throws, where
        /// DevExpress GetDataRow returns null for an invalid handle.
        /// </summary>
        public System.Data.DataRow GetDataRow(int rowHandle)
        {
            System.Data.DataRowView view = _grid.Rows[rowHandle].DataBoundItem as System.Data.DataRowView;
            return view == null ? null : view.Row;
        }
    }
}
