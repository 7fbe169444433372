/*
 * Drives the pen list as Program builds it, against the in-memory pen service, through a Screen
 * helper. Each test passes a department number and a body to Screen.Run. It clicks buttons,
 * answers dialogs through OnDialog and Answer, and reads back grid names, the page-position label
 * and the messages shown. Department 1 rows are only read, while department 2 rows are added,
 * edited, deleted and imported. The expected counts come from the service's seed data: twelve pens
 * 1-01..1-12 in department 1, three pens 3-01..3-03 in department 2, and two department-0 pens
 * that every department sees.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PigPaling.Tests
{
    /// <summary>
    /// The pen list hosted in the main window as Program starts it, over the pen service
    /// replacement. Department 1 is only read; department 2 is changed, each test on its own rows.
    /// </summary>
    public class PenListTests
    {
        [Fact]
        public void LoadsTheDepartmentsPenHouses()
        {
            // Department 1 owns pen houses 1 and 2 in the seed list, in this order; department 2's
            // 三号猪舍 must not appear.
            Screen.Run(1, s => Assert.Equal(new[] { "一号猪舍", "二号猪舍" }, s.Pigsties().Select(i => i.Description)));
        }

        [Fact]
        public void QueriesByPenHouseAndNameAndTurnsPages()
        {
            Screen.Run(1, s =>
            {
                // Fourteen rows are the twelve 1-xx pens plus the two department-0 pens; at 10 a
                // page, (14 + 9) / 10 = 2 pages, with 4 rows on the second.
                Assert.Equal("第1/2页 共14条", s.Position());
                Assert.Equal(10, s.Grid.Rows.Count);
                s.Click("下一页");
                Assert.Equal("第2/2页 共14条", s.Position());
                Assert.Equal(4, s.Grid.Rows.Count);
                // Item 1 is 二号猪舍 (ID 2), which holds the even pens 1-02..1-12; of those, only 1-10
                // and 1-12 contain "1-1", and the department-0 pens have pen house 0 and drop out.
                s.Pigsties()[1].CheckState = CheckState.Checked;
                s.Query("1-1");
                Assert.Equal(new[] { "1-10栏", "1-12栏" }, s.Names());
                Assert.Equal("第1/1页 共2条", s.Position());
            });
        }

        [Fact]
        public void PageSizeOfAllShowsEveryRowOnOnePage()
        {
            Screen.Run(1, s =>
            {
                s.Click("下一页");
                ComboBox sizes = Screen.Find<ComboBox>(s.Paging);
                sizes.SelectedIndex = sizes.Items.IndexOf("全部");
                object before = s.Grid.DataSource;
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
                // WinForms raises only for a user's choice, so the protected raiser is invoked by
                // reflection to reach the paging control's handler.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sizes, new object[] { EventArgs.Empty });
                // The reference comparison detects the new table handed to ReloadData, which marks
                // the query with the new page size as finished.
                s.WaitFor(() => s.Grid.DataSource != before);
                Assert.Equal(14, s.Grid.Rows.Count);
                // With page size 0 the count is one page, and the list is back on page 1 although
                // it was on page 2 before.
                Assert.Equal("第1/1页 共14条", s.Position());
            });
        }

        /// <summary>
        /// Builds an OnDialog handler that fills the edit dialog's name and selects the first pen
        /// house. The OK click is queued with BeginInvoke rather than made directly, so it runs
        /// from the form's message queue after the handler returns.
        /// </summary>
        static Action<Form> Edit(string name, Action<Form> check = null)
        {
            return form =>
            {
                if (check != null) check(form);
                Screen.Find<TextBox>(form, "textEdit_name").Text = name;
                // For department 2 the first and only pen house is 三号猪舍, which passes the
                // service's check that the pen house belongs to the department.
                Screen.Find<ComboBox>(form, "lookUpEdit_Pigsty").SelectedIndex = 0;
                form.BeginInvoke(new Action(Screen.Find<Button>(form, "simpleButton_ok").PerformClick));
            };
        }

        [Fact]
        public void AddsAPen()
        {
            Screen.Run(2, s =>
            {
                s.OnDialog = Edit("新增的栏");
                s.Click("simpleButton1");
                Assert.Contains("新增的栏", s.Names());
            });
        }

        [Fact]
        public void EditsTheSelectedPen()
        {
            Screen.Run(2, s =>
            {
                string title = null, before = null;
                s.OnDialog = Edit("修改后的栏", f => { title = f.Text; before = Screen.Find<TextBox>(f, "textEdit_name").Text; });
                s.Select("3-02栏");
                s.Click("simpleButton2");
                Assert.Equal("修改猪栏", title);
                Assert.Equal("3-02栏", before);
                Assert.Contains("修改后的栏", s.Names());
                // Editing changes the pen in place, so the old name must be gone rather than kept
                // beside the new one.
                Assert.DoesNotContain("3-02栏", s.Names());
            });
        }

        [Fact]
        public void EditDialogStaysOpenWhenTheSaveFails()
        {
            Screen.Run(2, s =>
            {
                bool open = false;
                // The dialog opens for a new pen with an empty name, so OK makes the service throw
                // 名称不能为空. PigPalingEdit shows that message and leaves DialogResult at None, and
                // the test then cancels to close the dialog.
                s.OnDialog = form => form.BeginInvoke(new Action(() =>
                {
                    Screen.Find<Button>(form, "simpleButton_ok").PerformClick();
                    open = form.DialogResult == DialogResult.None;
                    Screen.Find<Button>(form, "simpleButton_cancel").PerformClick();
                }));
                Screen.Find<Button>(s.Main, "simpleButton1").PerformClick();
                Assert.True(open);
                Assert.Equal(new[] { "名称不能为空" }, s.Messages);
            });
        }

        [Fact]
        public void EditRefusesNoneSeveralAndAnotherDepartmentsRow()
        {
            // Department 1 sees 隔离栏 although its department is 0, which makes it the row that is
            // refused as system default.
            Screen.Run(1, s =>
            {
                Button edit = Screen.Find<Button>(s.Main, "simpleButton2");
                s.Grid.ClearSelection();
                edit.PerformClick();
                s.Select("1-01栏", "1-02栏");
                edit.PerformClick();
                s.Select("隔离栏");
                // OnCellDoubleClick raises CellDoubleClick; with a row index of 0 or more,
                // ucPaging forwards it as doubleClickEvent, so a double-click takes the edit path.
                // The column index 1 is arbitrary.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(s.Grid, new object[] { new DataGridViewCellEventArgs(1, s.Grid.SelectedRows[0].Index) });
                s.WaitFor(() => s.Messages.Count == 3);
                Assert.Equal(new[] { "选中一项需要修改的数据", "选中一项需要修改的数据", "系统默认数据，不得修改" }, s.Messages);
            });
        }

        [Fact]
        public void DeletesTheSelectedPensAfterConfirmation()
        {
            Screen.Run(2, s =>
            {
                s.Grid.ClearSelection();
                Screen.Find<Button>(s.Main, "simpleButton3").PerformClick();
                s.WaitFor(() => s.Messages.Count == 1);
                Assert.Equal("选中至少一项需要修改的数据", s.Messages[0]);
                // With Cancel as the answer to the confirmation, the two pens must stay; only the
                // later OK answer deletes them.
                s.Answer = DialogResult.Cancel;
                s.Select("3-01栏", "3-03栏");
                s.Click("simpleButton3", () => s.Messages.Count == 2);
                // The confirmation lists the selected names in grid order, joined by commas.
                Assert.Equal("将要删除猪栏:[3-01栏,3-03栏]", s.Messages[1]);
                Assert.Contains("3-01栏", s.Names());
                s.Answer = DialogResult.OK;
                s.Click("simpleButton3");
                Assert.DoesNotContain("3-01栏", s.Names());
                Assert.DoesNotContain("3-03栏", s.Names());
            });
        }

        [Fact]
        public void OpensTheImportTemplateLink()
        {
            // A temporary shell script stands in as the browser and writes its first argument to
            // the file opened. Pointing BROWSER at it lets the test read back the URL the download
            // button opens.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string browser = Path.Combine(dir, "browser"), opened = Path.Combine(dir, "opened");
            File.WriteAllText(browser, "echo \"$1\" > " + opened + "\n");
            Environment.SetEnvironmentVariable("BROWSER", "sh " + browser);
            Screen.Run(1, s =>
            {
                Screen.Find<Button>(s.Main, "simpleButton5_down").PerformClick();
                s.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
            });
            Assert.Equal("http://pigfarm.example/down/pigpaling.xls\n", File.ReadAllText(opened));
        }

        /// <summary>
        /// Builds an OnDialog handler for the file dialog: it types the path that Screen.Data gives
        /// for the file into the dialog's editable combo and presses Open.
        /// </summary>
        static Action<Form> Choose(string file)
        {
            return form =>
            {
                Screen.All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Screen.Data(file);
                Screen.All<Button>(form).First(b => b.Text == "Open").PerformClick();
            };
        }

        [Fact]
        public void ImportsThreeAndTwoColumnSheets()
        {
            Screen.Run(2, s =>
            {
                s.OnDialog = Choose("three.xls");
                s.Click("simpleButton_upload");
                // The three-column sheet must add exactly one pen and update none, as ImportExtend
                // counts them.
                Assert.Equal("导入完成：新增1条，更新0条", s.Messages.Last());
                Assert.Contains("导入三列栏", s.Names());
                s.OnDialog = Choose("two.xls");
                s.Click("simpleButton_upload");
                Assert.Contains("导入两列栏", s.Names());
            });
        }

        [Fact]
        public void ImportRefusesSheetsThatFailCheckDataOrCannotBeRead()
        {
            Screen.Run(2, s =>
            {
                s.OnDialog = Choose("bad.xls");
                Screen.Find<Button>(s.Main, "simpleButton_upload").PerformClick();
                s.OnDialog = Choose("other.xls");
                Screen.Find<Button>(s.Main, "simpleButton_upload").PerformClick();
                // A comma-separated text file saved under an .xls name.
                s.OnDialog = Choose("text.xls");
                Screen.Find<Button>(s.Main, "simpleButton_upload").PerformClick();
                s.WaitFor(() => s.Messages.Count == 3);
                // In the first message, ImportExtend numbers rows as i + 2, so table row 0 is
                // sheet row 2. The second message is for a sheet with no data rows, and the last
                // comes from reading a text file that is not a real .xls.
                Assert.Equal(new[] { "第2行猪舍[无此猪舍]不存在;第3行有未填写数据;", "导入的表格没有数据!", "Invalid file signature." }, s.Messages);
                // 坏栏 must not appear, so a sheet that fails the checks adds none of its rows.
                Assert.DoesNotContain("坏栏", s.Names());
            });
        }
    }
}
