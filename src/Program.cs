/*
 * Starts the application by keeping the last command-line argument as a file path, moving the
 * working directory to the executable's folder, loading the database and reading the license, then
 * running the integrity test form and saving the database once it closes. RefreshLicense and
 * SetUnlicensedLicense share the static license fields that the properties expose.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace NorraDex
{
    public static class Program
    {

        #region Members

        private static string _CurrentDirectory;
        /// <summary>
        /// Becomes true only after a license file deserializes without an exception; every failure
        /// path sets it back to false.
        /// </summary>
        private static bool _ValidLicense = false;
        private static EitLicense   _license;
        #endregion

        #region Properties

        public static string CurrentDirectory
        {
            get { return _CurrentDirectory; }
            set { _CurrentDirectory = value; }
        }
        public static bool IsValidLicense
        {
            get { return _ValidLicense; }
        }
        public static EitLicense License
        {
            get { return _license; }
        }
        #endregion
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)  {

            string fileNameWithPath = "";
            // Only the last argument survives; with no arguments the path stays empty and the form
            // opens without a file.
            foreach(string s in args) {
                fileNameWithPath = s;
            }
            _CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Set before LoadDatabase so relative paths used afterwards resolve against the
            // executable's folder rather than the launch location.
            System.Environment.CurrentDirectory = CurrentDirectory;
            ProgramData.LoadDatabase();


            RefreshLicense();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (fileNameWithPath == "") {
                Application.Run(new IntegrityTestForm());
            } else {
                Application.Run(new IntegrityTestForm(fileNameWithPath));
            }
            try {
                // Reached only after Application.Run returns, when the main form has closed.
                ProgramData.SaveDatabase();
            } catch (Exception) {
                
                throw;
            }
        }
        static public void RefreshLicense() {

            string fullname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            fullname += "\\bootstrap.fsl";
            if (File.Exists(fullname)) {
                try {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Binder = new LicenseBinder();
                    Stream licenseFile = new FileStream(fullname, FileMode.Open, FileAccess.Read, FileShare.Read);
                    // A rejected type, a failed cast to EitLicense or an I/O error all fall to the
                    // catch and produce the unlicensed placeholder.
                    _license = (EitLicense)formatter.Deserialize(licenseFile);
                    licenseFile.Close();
                    _ValidLicense = true;
                } catch {
                    SetUnlicensedLicense();
                }

            } else {
                SetUnlicensedLicense();

            }
        }
        /// <summary>
        /// After RefreshLicense runs, License is never null, even without a valid file.
        /// </summary>
        static private void SetUnlicensedLicense() {
            _license = new EitLicense();
            _license.Name = "UNLICENSED";
            _license.Address = "Please contact Alex Morgan";
            _ValidLicense = false;
        }

        private sealed class LicenseBinder : System.Runtime.Serialization.SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                // A type name that cannot be resolved, or one from any assembly other than this
                // program's or the one defining object, stops deserialization.
                if (type == null || (type.Assembly != typeof(Program).Assembly && type.Assembly != typeof(object).Assembly)) {
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in license file.");
                }
                return type;
            }
        }
    }
}
