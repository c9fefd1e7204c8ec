/*
 * Starts the application with visual styles and runs the grid-code join form until it closes.
 */
using System;
using System.Windows.Forms;

namespace EvnoMex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormGridCodes_Join());
        }
    }
}
