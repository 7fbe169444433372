/*
 * The add / edit pen dialog. With no pen it adds one to the user's department; with a pen it
 * edits that pen's name and pen house. OK saves through the pen service and closes with
 * DialogResult.OK; a failure shows the service's message and keeps the dialog open.
 */
using DevExpress.XtraEditors;
using SharedLibrary;
using System;
using System.Windows.Forms;
using SP = PigPaling.SPigPaling;

namespace PigPaling
{
    public partial class PigPalingEdit : DevExpress.XtraEditors.XtraForm
    {
        SP.V_PigPaling _pigPaling;
        SP.SPigPalingClient _SPigPalingClient = new SP.SPigPalingClient();

        public PigPalingEdit(SP.V_PigPaling pigPaling, string title)
        {
            InitializeComponent();
            _pigPaling = pigPaling;
            this.Text = title;
        }

        private void PigPalingEdit_Load(object sender, EventArgs e)
        {
            this.lookUpEdit_Pigsty.Properties.DataSource = _SPigPalingClient.getPigCmb(UserAuth.deptID.Value);
            if (_pigPaling != null)
            {
                this.textEdit_name.Text = _pigPaling.Name;
                this.lookUpEdit_Pigsty.EditValue = _pigPaling.StyID;
            }
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            SP.V_PigPaling item = new SP.V_PigPaling()
            {
                ID = _pigPaling == null ? 0 : _pigPaling.ID,
                Name = this.textEdit_name.Text.Trim(),
                StyID = this.lookUpEdit_Pigsty.EditValue == null ? 0 : (int)this.lookUpEdit_Pigsty.EditValue,
                DeptID = UserAuth.deptID.Value
            };
            try
            {
                if (_pigPaling == null)
                {
                    _SPigPalingClient.addPigPaling(item);
                }
                else
                {
                    _SPigPalingClient.updatePigPaling(item);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }
    }
}
