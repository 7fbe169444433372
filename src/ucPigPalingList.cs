/*
 * Implements a pen list screen: it loads the user's department pen houses into a checked filter
 * box, then runs paged queries against the remote pen service and shows the results in a paging
 * grid. Queries and deletes share one Async helper and the actResult/actErrMsg pair. Each action
 * subscribes its own running/afterRunning handlers just before run(), and each handler removes
 * itself when called, so the helper carries only the current action's handlers. Add, edit, delete
 * and Excel import each end by calling Query again, so the grid is rebuilt from the service.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using SharedLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SP = PigPaling.SPigPaling;

namespace PigPaling
{
    

    public partial class ucPigPalingList : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Paging grid hosted in panelControl_grid. It raises the page-turn, page-size and
        /// double-click events that drive Query.
        /// </summary>
        SharedLibrary.ucPaging _ucPaging = new SharedLibrary.ucPaging(20, true);
        /// <summary>
        /// _index is a 1-based page number and _total is the row count from the last getCount call.
        /// Both go to ReloadData.
        /// </summary>
        int _pageSize = 10; int _index = 1, _total = 0;
        private string pigstiesID = "";
        /// <summary>
        /// Table built on the worker side of a query and handed to the grid in afterRunning.
        /// Columns 0 to 4 are ID, name, pen-house number, pen-house ID and department ID.
        /// </summary>
        System.Data.DataTable _dt = new System.Data.DataTable();
        List<SP.CmbClass> CmbClass_Pigsty = new List<SP.CmbClass>();
        SP.SPigPalingClient _SPigPalingClient = new SP.SPigPalingClient();
        string _key_name = null;

        int indexID = 0;
        /// <summary>
        /// Comma list of the pen IDs to delete, always seeded with "0". Selecting IDs 5 and 7 gives
        /// "0,5,7".
        /// </summary>
        private string ids = "0";

        /// <summary>
        /// Written by the running handlers and read by the matching afterRunning handler, which
        /// reports the result or shows actErrMsg.
        /// </summary>
        bool actResult = false;
        string actErrMsg = null;

        /// <summary>
        /// _Async is shared by query and delete. _AsyncPigsty only loads the pen-house filter list,
        /// so that load cannot mix its handlers with a query started at the same time from Load.
        /// </summary>
        private SharedLibrary.Async _Async;
        private SharedLibrary.Async _AsyncPigsty;

        public ucPigPalingList(Form form)
        {
            InitializeComponent();
            _Async = new Async(form);
            _AsyncPigsty = new Async(form);
        }

        /// <summary>
        /// Starts the background load of the pen houses for the user's department. The list also
        /// feeds the pen-house name check in CheckData.
        /// </summary>
        public void init()
        {
            _AsyncPigsty.running += new SharedLibrary.Async.Running(_Async_running_Pigsty);
            _AsyncPigsty.afterRunning += new SharedLibrary.Async.AfterRunning(_Async_afterRunning_Pigsty);
            _AsyncPigsty.run();
        }
        void _Async_running_Pigsty()
        {
            try
            {
                // If this call fails, CmbClass_Pigsty stays empty. CheckData then accepts any
                // pen-house name.
                CmbClass_Pigsty = _SPigPalingClient.getPigCmb(UserAuth.deptID.Value).ToList();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }

        }
        void _Async_afterRunning_Pigsty()
        {
            foreach (SP.CmbClass item in CmbClass_Pigsty)
            {
                // Adds each pen house with its ID as the value and its name as the caption, all
                // unchecked. Query sends the checked values as the filter.
                this.checkedComboBoxEdit_Pigsty.Properties.Items.Add(item.ID, item.name, System.Windows.Forms.CheckState.Unchecked, true);
            }
        }

        /// <summary>
        /// Wires the paging grid's events before init and the first Query, so later page changes
        /// reach Query.
        /// </summary>
        private void ucPigPalingList_Load(object sender, EventArgs e)
        {
            this._ucPaging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl_grid.Controls.Add(this._ucPaging);
            _ucPaging.turningEvent += new ucPaging.TurningPage(turningPage);
            _ucPaging.doubleClickEvent += new ucPaging.DoubleClick(doubleClick);
            _ucPaging.pageSizeClick += new ucPaging.PageSizeClick(pageSizeClick);
            init();
            Query();
        }

        private void doubleClick()
        {
            // A double-click in the grid runs the same path as the edit button.
            this.simpleButton2_Click(null, null);
        }

        void turningPage(int index)
        {
            _index = index;
            Query();
        }
        void pageSizeClick(int pageSize)
        {
            _pageSize = pageSize;
            _index = 1;
            Query();
        }

        private void simpleButton_query_Click(object sender, EventArgs e)
        {
            // A new search resets to page 1, so an old page number is not applied to a smaller
            // result.
            _index = 1;
            Query();
        }

       

        #region 事件处理


        private void simpleButton1_Click(object sender, EventArgs e)
        {
            PigPalingEdit form = new PigPalingEdit(null, "新增猪栏");
            if (form.ShowDialog() == DialogResult.OK)
            {
                Query();
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            int[] indices = _ucPaging.gridView.GetSelectedRows();
            if (indices.Length != 1)
            {
                XtraMessageBox.Show("选中一项需要修改的数据");
            }
            else
            {
                dr = _ucPaging.gridView.GetDataRow(indices[0]);
                // Rows whose department ID differs from the logged-in user's department are
                // refused. Only rows owned by the user's department reach the edit dialog.
                if (int.Parse(dr["deptID"].ToString()) != UserAuth.deptID)
                {
                    XtraMessageBox.Show("系统默认数据，不得修改");
                }
                else
                {
                    // Maps grid columns back to the entity: column 0 is the ID, 1 the name, 3 the
                    // pen-house ID and 2 the pen-house number.
                    PigPalingEdit form = new PigPalingEdit(new SP.V_PigPaling()
                    {
                        ID = int.Parse(dr[0].ToString()),
                        Name = dr[1].ToString(),
                        StyID = int.Parse(dr[3].ToString()),
                        PigstyNumber = dr[2].ToString()
                    }, "修改猪栏");
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Query();
                    }
                }
            }
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            int[] indices = _ucPaging.gridView.GetSelectedRows();
            if (indices.Length < 1)
            {
                XtraMessageBox.Show("选中至少一项需要修改的数据");
            }
            else
            {
                DataRow dr = null;
                string names = "0";
                // Reset on every delete, because the field keeps the last list between clicks.
                ids = "0";
                for (int i = 0; i < indices.Length; i++)
                {
                    dr = _ucPaging.gridView.GetDataRow(indices[i]);
                    ids = ids + "," + dr[0].ToString();
                    names = names + "," + dr[1].ToString();
                }
                // Removes the leading "0," seed so the confirmation shows only the selected names.
                names = names.Substring(2);
                if (XtraMessageBox.Show("将要删除猪栏:[" + names + "]", "删除确认", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    _Async.running += new Async.Running(_Async_running_delete);
                    _Async.afterRunning += new Async.AfterRunning(_Async_afterRunning_delete);
                    _Async.run();
                }
            }
        }

        void _Async_running_Query()
        {
            // Unsubscribes first, so the next run() on this shared helper does not repeat this
            // query.
            _Async.running -= new Async.Running(_Async_running_Query);
            try
            {
                _total = _SPigPalingClient.getCount(UserAuth.deptID.Value, this.pigstiesID, "", _key_name);
                // A page size of zero or less means all rows. With a total of 57, the page size
                // becomes 57 and one page holds everything. The empty third argument is passed the
                // same way to getCount and getPigPaling, so the count matches the rows fetched.
                if (_pageSize <= 0) _pageSize = _total;
                SP.V_PigPaling[] array = _SPigPalingClient.getPigPaling(UserAuth.deptID.Value, pigstiesID, "", _key_name, _pageSize, _index);
                _dt = new System.Data.DataTable();
                _dt.Columns.Add("编号");
                _dt.Columns.Add("名称");
                _dt.Columns.Add("所在猪舍");
                _dt.Columns.Add("猪舍ID");
                _dt.Columns.Add("deptID");
                if (array != null && array.Length > 0)
                {
                    foreach (SP.V_PigPaling item in array)
                    {
                        System.Data.DataRow dr = _dt.NewRow();
                        dr[0] = item.ID;
                        dr[1] = item.Name;
                        dr[2] = item.PigstyNumber;
                        dr[3] = item.StyID;
                        dr[4] = item.DeptID;

                        _dt.Rows.Add(dr);
                    }
                }
                // Set only after the table is fully built. Any failure leaves actResult false with
                // the exception text, and afterRunning shows it.
                actResult = true;
            }
            catch (Exception ex)
            {
                actResult = false;
                actErrMsg = ex.Message;
            }

        }

        void _Async_afterRunning_Query()
        {
            _Async.afterRunning -= new Async.AfterRunning(_Async_afterRunning_Query);
            if (actResult)
            {
                _ucPaging.ReloadData(_dt, _total, _pageSize, _index);
                // Hides the ID, pen-house ID and department ID columns. They stay in the DataTable
                // because edit and delete read them by index.
                this._ucPaging.gridView.Columns[0].Visible = false;
                this._ucPaging.gridView.Columns[3].Visible = false;
                this._ucPaging.gridView.Columns[4].Visible = false;
            }
            else
            {
                XtraMessageBox.Show(actErrMsg);
            }
        }

        void _Async_afterRunning_delete()
        {
            _Async.afterRunning -= new Async.AfterRunning(_Async_afterRunning_delete);
            if (actResult)
            {
                Query();
            }
            else
            {
                XtraMessageBox.Show(actErrMsg);
            }
        }


        void _Async_running_delete()
        {
            _Async.running -= new Async.Running(_Async_running_delete);
            try
            {
                // The service result is taken as the outcome. A false return refreshes nothing and
                // shows that the delete failed.
                actResult = _SPigPalingClient.delPigPaling(ids);
                if (!actResult) actErrMsg = "删除失败";
            }
            catch (Exception ex)
            {
                actResult = false;
                actErrMsg = ex.Message;
            }
        }
        #endregion


        private void Query()
        {
            // Reads the filters on the UI thread before the work starts. The worker handlers use
            // only the pigstiesID and _key_name fields.
            pigstiesID = this.checkedComboBoxEdit_Pigsty.Properties.GetCheckedItems().ToString();
            _key_name = this.textEdit1.Text.Trim();
            _Async.running += new Async.Running(_Async_running_Query);
            _Async.afterRunning += new Async.AfterRunning(_Async_afterRunning_Query);
            _Async.run();
        }

        private void simpleButton5_down_Click(object sender, EventArgs e)
        {
            string url = "http://pigfarm.example/down/pigpaling.xls";
            // Mono 6.8 never reaches its xdg-open fallback for a URL: hand it to xdg-open there.
            try { System.Diagnostics.Process.Start(url); }
            catch (System.ComponentModel.Win32Exception) { System.Diagnostics.Process.Start("xdg-open", url); }
        }

        /// <summary>
        /// Import flow: pick an .xls file, read the sheet, run CheckData, then send the rows to the
        /// service. Nothing is sent if CheckData returns any message.
        /// </summary>
        private void simpleButton_upload_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Excel文件";
            fileDialog.FileName = "";
            fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.Filter = "Excel文件(*.xls)|*.xls";
            fileDialog.ValidateNames = true;
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;
            string selectName = string.Empty;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                selectName = fileDialog.FileName;
            }
            if (selectName == "")
                return;
            System.Data.DataSet setPaling;
            try
            {
                setPaling = this.GetDataFromExcelWithAppointSheetName(selectName);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return;
            }
            string checkStr = this.CheckData(setPaling);
            if (!string.IsNullOrEmpty(checkStr))
            {
                MessageBox.Show(checkStr);
                return;
            }
            List<string> PigID = new List<string>();
            List<string> PigName = new List<string>();
            List<string> PigSty = new List<string>();
            // Column 0 is taken as the pen ID and column 1 as the name.
            for (int i = 0; i < setPaling.Tables[0].Rows.Count; i++)
            {
                PigID.Add(setPaling.Tables[0].Rows[i][0].ToString());
                PigName.Add(setPaling.Tables[0].Rows[i][1].ToString());
                if (setPaling.Tables[0].Columns.Count > 2)
                {
                    PigSty.Add(setPaling.Tables[0].Rows[i][2].ToString());
                }
            }
            try
            {
                string str = string.Empty;
                // A sheet with more than two columns is sent whole through ImportExtend. Otherwise
                // only the ID and name arrays go through Import. The service's reply text is
                // shown, then the list is refreshed.
                if (setPaling.Tables[0].Columns.Count > 2)
                {
                    str = this._SPigPalingClient.ImportExtend(SharedLibrary.UserAuth.deptID.Value, setPaling);
                }
                else
                {
                    str = this._SPigPalingClient.Import(PigID.ToArray(), PigName.ToArray(), SharedLibrary.UserAuth.deptID.Value);
                }
                MessageBox.Show(str);
                this.Query();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return;
            }
        }
        /// <summary>
        /// Reads the .xls workbook with ExcelDataReader and fills a DataSet from the one fixed sheet
        /// 种猪栏位, its first row taken as the column names, whatever other sheets the file has. A
        /// missing sheet gives an empty DataSet.
        /// </summary>
        private System.Data.DataSet GetDataFromExcelWithAppointSheetName(string Path)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            using (System.IO.FileStream stream = System.IO.File.OpenRead(Path))
            using (ExcelDataReader.IExcelDataReader reader = ExcelDataReader.ExcelReaderFactory.CreateBinaryReader(stream))
            {
                do
                {
                    if (reader.Name != "种猪栏位" || !reader.Read()) continue;
                    System.Data.DataTable table = ds.Tables.Add(reader.Name);
                    for (int i = 0; i < reader.FieldCount; i++) table.Columns.Add(Convert.ToString(reader.GetValue(i)));
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        table.Rows.Add(values);
                    }
                } while (reader.NextResult());
            }
            return ds;
        }

        /// <summary>
        /// Returns the chosen path, or "" on cancel. The default file name is the part of the
        /// product name after its last dot, so "Farm.Client.App" gives "App".
        /// </summary>
        private String ShowSaveFileDialog(String title, String filter)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string appName = System.Windows.Forms.Application.ProductName;
            int sep = appName.LastIndexOf(".") + 1;
            if (sep > 0) appName = appName.Substring(sep, appName.Length - sep);
            saveFileDialog.Title = "Export To " + title;
            saveFileDialog.FileName = appName;
            saveFileDialog.Filter = filter;
            if (saveFileDialog.ShowDialog() == DialogResult.OK) return saveFileDialog.FileName;
            else return "";
        }
        /// <summary>
        /// Returns an empty string when the sheet passes. Otherwise it returns one concatenated
        /// message of row errors.
        /// </summary>
        private string CheckData(System.Data.DataSet setPaling)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (setPaling == null || setPaling.Tables.Count < 1 || setPaling.Tables[0].Rows.Count < 1)
            {
                sb.Append("导入的表格没有数据!");
                return sb.ToString();
            }

            // Row checks run only for sheets with a pen-house column. Two-column sheets pass once
            // they have any rows.
            if (setPaling.Tables[0].Columns.Count > 2)
            {
                // times starts at 1 and is incremented before each row, so the first data row is
                // reported as row 2. This matches the sheet row below the header. The third data
                // row is reported as row 4.
                int times = 1;
                foreach (System.Data.DataRow t_row in setPaling.Tables[0].Rows)
                {
                    times++;
                    // With both name and pen house filled, the pen house must match a loaded
                    // pen-house name exactly after trimming. If the list is null or empty, the
                    // check passes.
                    if (!string.IsNullOrEmpty(t_row[1].ToString().Trim()) && !string.IsNullOrEmpty(t_row[2].ToString().Trim()))
                    {
                        if ((CmbClass_Pigsty != null && CmbClass_Pigsty.Count > 0 && CmbClass_Pigsty.FirstOrDefault(o => o.name == t_row[2].ToString().Trim()) != null) || CmbClass_Pigsty == null || CmbClass_Pigsty.Count <= 0)
                        {
                        }
                        else
                        {
                            sb.Append("第");
                            sb.Append(times.ToString());
                            sb.Append("行猪舍[");
                            sb.Append(t_row[2].ToString().Trim());
                            sb.Append("]不存在;");
                        }
                    }
                    else if ((!string.IsNullOrEmpty(t_row[1].ToString().Trim()) && string.IsNullOrEmpty(t_row[2].ToString().Trim())) || (string.IsNullOrEmpty(t_row[1].ToString().Trim()) && !string.IsNullOrEmpty(t_row[2].ToString().Trim())))
                    {
                        sb.Append("第");
                        sb.Append(times.ToString());
                        sb.Append("行有未填写数据;");
                    }
                }
            }
            return sb.ToString();
        }
    }
}
