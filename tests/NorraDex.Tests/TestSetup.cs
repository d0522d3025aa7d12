using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its data, preferences and licence in static state, and Windows Forms runs on
// one X display: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorraDex.Tests
{
    /// <summary>
    /// Starts the program's parts the way Program.Main does, without Application.Run.
    /// </summary>
    public static class TestSetup
    {
        public static void Start()
        {
            Program.CurrentDirectory = System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location);
            ProgramData.LoadDatabase();
            Program.RefreshLicense();
            // Each test starts from the built-in preferences.
            System.IO.File.Delete(System.IO.Path.Combine(Program.CurrentDirectory, "preferences.eit"));
            ProgramData.ProgramPreferences = null;
        }

        /// <summary>
        /// The form's control of that name, found by its Name at any depth.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Chooses the item the combo box shows with that text.
        /// </summary>
        public static void Choose(Control parent, string comboBoxName, string text)
        {
            ComboBox comboBox = Find<ComboBox>(parent, comboBoxName);
            comboBox.SelectedItem = comboBox.Items.Cast<object>().Single(item => comboBox.GetItemText(item) == text);
        }

        /// <summary>
        /// Brings the tab that holds the control to the front, as a user does before using it.
        /// </summary>
        public static void Show(Control control)
        {
            Control tab = control;
            while (!(tab is TabPage))
            {
                tab = tab.Parent;
            }
            ((TabControl)tab.Parent).SelectedTab = (TabPage)tab;
        }

        /// <summary>
        /// Types the text into the number box, as a user does, ending with the key of its last
        /// character.
        /// </summary>
        public static void Type(NorraDex.Controls.NumericTextBoxWithUOM box, string text)
        {
            Show(box);
            TextBox textBox = box.Controls.OfType<NorraDex.Controls.NumericTextBox>().Single();
            textBox.Text = text;
            char last = text[text.Length - 1];
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(textBox, new object[] { new KeyEventArgs(last == '.' ? Keys.OemPeriod : Keys.D0 + (last - '0')) });
        }

        /// <summary>
        /// A private field of the form, such as a menu item.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
