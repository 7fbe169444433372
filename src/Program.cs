using System;
using System.Drawing;
using System.Windows.Forms;

namespace PigPaling
{
    static class Program
    {
        /// <summary>
        /// The ERP's sign-in is not rebuilt: the department of the signed-in user is the first
        /// argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            SharedLibrary.UserAuth.deptID = int.Parse(args[0]);
            Application.Run(CreateMainForm());
        }

        /// <summary>The main window with the pen list docked in it.</summary>
        internal static Form CreateMainForm()
        {
            Form form = new Form { Text = "猪栏管理", ClientSize = new Size(1088, 560) };
            form.Controls.Add(new ucPigPalingList(form) { Dock = DockStyle.Fill });
            return form;
        }
    }
}
