using System;
using System.Windows.Forms;

namespace Logo.View
{
    static class Program
    {
        /// <summary>
        /// Runs the main window and returns the code it leaves in Common as the exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Logo.Common.Common common = new Logo.Common.Common();
            Application.Run(new ViewMain(args, common));
            return common.ReturnCode;
        }
    }
}
