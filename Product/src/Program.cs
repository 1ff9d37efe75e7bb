using System;
using System.Windows.Forms;

namespace Product
{
    static class Program
    {
        /// <summary>
        /// 程序入口：先登录
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created; afterwards this call throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new NewLogin());
        }
    }
}
