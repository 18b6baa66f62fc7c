using System;
using System.Windows.Forms;

namespace A5_TicTacToe
{
    static class Program
    {
        // Starts the game in its main window.
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must come before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new form_TicTacToe());
        }
    }
}
