/*
 * Combines a read-only grid with a paging bar and turns page clicks and page-size choices into
 * events that the owner answers. The control never queries data itself. A page button computes a
 * target page, clamps it to the known page count and raises turningEvent only when the page would
 * change. The owner runs its query and calls ReloadData, which is the only place the current page
 * and page count are updated. So the bar stays on its old page until the owner reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace SharedLibrary
{
    /// <summary>
    /// A grid with a paging bar: first, previous, next and last page, the page position and a
    /// page-size choice, where 全部 (0) means all rows. The owner queries on its events and hands
    /// the page back through ReloadData.
    /// </summary>
    public class ucPaging : UserControl
    {
        public delegate void TurningPage(int index);
        public delegate void DoubleClick();
        public delegate void PageSizeClick(int pageSize);
        public event TurningPage turningEvent;
        public event DoubleClick doubleClickEvent;
        public event PageSizeClick pageSizeClick;

        public GridView gridView;
        private GridControl _grid = new GridControl();
        private Label _label = new Label();
        private ComboBox _pageSizes = new ComboBox();
        /// <summary>
        /// _index is the 1-based page last passed to ReloadData and _pages the page count computed
        /// there; both start at 1, so before the first reload every button clamps to page 1 and
        /// raises nothing.
        /// </summary>
        private int _index = 1, _pages = 1;
        /// <summary>
        /// The combo items are added in this order, so a combo SelectedIndex doubles as an index
        /// into Sizes; 0 is the 全部 entry and means every row on one page.
        /// </summary>
        private static readonly int[] Sizes = { 10, 20, 50, 100, 0 };

        public ucPaging(int pageSize, bool multiSelect)
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.MultiSelect = multiSelect;
            // Double-clicks on the column header arrive with RowIndex -1 and are ignored, so
            // doubleClickEvent fires only for a data row.
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && doubleClickEvent != null) doubleClickEvent(); };
            gridView = new GridView(_grid);

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            bar.Controls.Add(PageButton("首页", () => 1));
            bar.Controls.Add(PageButton("上一页", () => _index - 1));
            bar.Controls.Add(PageButton("下一页", () => _index + 1));
            bar.Controls.Add(PageButton("末页", () => _pages));
            _label.AutoSize = true;
            _label.Margin = new Padding(10, 8, 10, 0);
            bar.Controls.Add(_label);
            _pageSizes.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (int size in Sizes) _pageSizes.Items.Add(size > 0 ? size + "条/页" : "全部");
            // A pageSize not in Sizes gives IndexOf -1, and Max turns that into the first entry
            // (10 rows).
            _pageSizes.SelectedIndex = Math.Max(0, Array.IndexOf(Sizes, pageSize));
            _pageSizes.SelectionChangeCommitted += (s, e) => { if (pageSizeClick != null) pageSizeClick(Sizes[_pageSizes.SelectedIndex]); };
            bar.Controls.Add(_pageSizes);

            Controls.Add(_grid);
            Controls.Add(bar);
        }

        private Button PageButton(string text, Func<int> target)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                // Clamping keeps the target inside 1.._pages: on page 1 of 2, 上一页 gives 0, which
                // becomes 1; that equals _index, so no event is raised.
                int index = Math.Max(1, Math.Min(_pages, target()));
                if (index != _index && turningEvent != null) turningEvent(index);
            };
            return button;
        }

        /// <summary>Shows page index (1-based) of total rows at pageSize rows a page.</summary>
        public void ReloadData(DataTable dt, int total, int pageSize, int index)
        {
            _grid.DataSource = dt;
            _index = index;
            // Ceiling division: 14 rows at 10 a page gives (14 + 9) / 10 = 2 pages, and 0 rows
            // gives Max(1, 0) = 1. A page size of 0 (all rows) is always a single page.
            _pages = pageSize > 0 ? Math.Max(1, (total + pageSize - 1) / pageSize) : 1;
            _label.Text = "第" + index + "/" + _pages + "页 共" + total + "条";
            int size = Array.IndexOf(Sizes, pageSize);
            // A page size that is not in Sizes leaves the combo on its current entry.
            if (size >= 0) _pageSizes.SelectedIndex = size;
        }
    }
}
