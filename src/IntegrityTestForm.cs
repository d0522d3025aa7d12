using System;
using System.Windows.Forms;

namespace NorraDex
{
    /// <summary>
    /// The main window. It holds one FstFile at a time.
    /// </summary>
    public partial class IntegrityTestForm : Form
    {
        public IntegrityTestForm()
        {
            InitializeComponent();
            if (ProgramData.ProgramPreferences == null)
            {
                ProgramData.LoadPreferenceFile();
            }
            tabHome.Controls.Add(new Logo());
        }

        /// <summary>
        /// Opens the .fst file given on the command line.
        /// </summary>
        public IntegrityTestForm(string fileNameWithPath) : this()
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
