using System;
using System.Windows.Forms;

namespace renravex
{
    static class Program
    {
        /// <summary>
        /// Top module, starts up the form
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Form f = new Form1();
            // Blocks until the main form closes, then Main returns and the app exits.
            Application.Run(f);
        }
    }
}
