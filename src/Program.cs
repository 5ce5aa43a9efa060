using System;
using System.Windows.Forms;

namespace VirtualHaunt
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            if (ShowRegistration(new frmReg()) == DialogResult.Yes)
                Application.Run(new frmMain());
        }

        /// <summary>
        /// Shows the registration screen. Its LoadProgramUnreg and LoadProgramReg end it with
        /// DialogResult.Yes, and only then does the main window run. Under Mono, Application.Exit in
        /// Form1_Load disposes the screen before ShowDialog shows it; that ends the start as Exit does.
        /// </summary>
        internal static DialogResult ShowRegistration(frmReg screen)
        {
            try
            {
                return screen.ShowDialog();
            }
            catch (ObjectDisposedException) when (screen.IsDisposed)
            {
                return DialogResult.Cancel;
            }
        }
    }
}
