/*
 * Holds application-wide static state: a typed DataSet read from xml\AllData.xml under the
 * application base directory, an agent list built from its SupressionAgent table, and preferences
 * stored with DataContractSerializer in preferences.eit beside the executing assembly.
 * LoadDatabase must run before FireSupressionAgents is read. LoadPreferenceFile,
 * SavePreferenceFile or the setter must run before ProgramPreferences is read, since both fields
 * stay null until then. The tooltip strings are plain static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;


namespace NorraDex
{
    public static class ProgramData
    {
        /// <summary>
        /// Lazily created by the getter, so a read before LoadDatabase yields a new empty DataSet.
        /// </summary>
        private static NorraDex.Data.NorraDexDS _FstDatabase;
        /// <summary>
        /// Stays null until LoadDatabase runs; unlike FstDatabase it is never created on demand.
        /// </summary>
        private static List<FireSupressionAgent> _FireSupressionAgents;
        private static ProgramPreferences _ProgramPreferences;

        public static NorraDex.Data.NorraDexDS FstDatabase
        {
            get
            {
                if (_FstDatabase == null)
                {
                    _FstDatabase = new Data.NorraDexDS();
                }
                return _FstDatabase;
            }
            set
            {
                _FstDatabase = value;
            }
        }

        public static List<FireSupressionAgent> FireSupressionAgents
        {
            get
            {
                return _FireSupressionAgents;
            }
        }

        private static void LoadFireSupressionAgents()
        {
            _FireSupressionAgents = new List<FireSupressionAgent>();
            // The list begins with one default-constructed agent ahead of the table rows; after
            // sorting it lands wherever its Name falls.
            _FireSupressionAgents.Add(new FireSupressionAgent());
            // If the table name is not found, Tables[...] returns null and the loop throws.
            foreach (Data.NorraDexDS.SupressionAgentRow row in FstDatabase.Tables["SupressionAgent"].Rows)
            {
                FireSupressionAgent newAgent = new FireSupressionAgent();
                newAgent.Name = row.Name;
                newAgent.Density20 = row.Density20;
                newAgent.Density21 = row.Density21;
                newAgent.SpecificVolumeConstant = row.SpecificVolumeConstant;
                newAgent.SpecificVolumeTemperatureFactor = row.SpecificVolumeTemperatureFactor;
                newAgent.DefaultDesignConcentration = row.NominalConcentration;
                newAgent.StandardName = row.StandardizedName;
                newAgent.UomCategoryName = row.SpecificVolumeUOMCategoryName;
                _FireSupressionAgents.Add(newAgent);
            }
            // OrderBy is stable and builds a new list, so agents with equal names keep table order
            // and any reference to the old list no longer matches.
            _FireSupressionAgents = _FireSupressionAgents.OrderBy(a => a.Name).ToList();
        }

        public static ProgramPreferences ProgramPreferences
        {
            get
            {
                return _ProgramPreferences;
            }
            set
            {
                _ProgramPreferences = value;
            }
        }

        public static void SavePreferenceFile(ProgramPreferences prefs)
        {
            DataContractSerializer prefsSerializer = new DataContractSerializer(typeof(ProgramPreferences));
            // FileMode.Create truncates an existing file, and the cached preferences are replaced
            // only after the write returns, so a failed write leaves them unchanged.
            Stream prefsStream = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\preferences.eit", FileMode.Create, FileAccess.Write, FileShare.None);
            prefsSerializer.WriteObject(prefsStream, prefs);
            prefsStream.Close();
            _ProgramPreferences = prefs;
        }
        
        public static void LoadPreferenceFile()
        {
            // Any failure, whether a missing file or unreadable content, lands in the catch and
            // installs the defaults below; they stay in memory until SavePreferenceFile writes
            // them.
            try
            {
                DataContractSerializer prefsSerializer = new DataContractSerializer(typeof(ProgramPreferences));
                using (Stream prefsStream = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\preferences.eit", FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    _ProgramPreferences = (ProgramPreferences)prefsSerializer.ReadObject(prefsStream);
                }
            }
            catch (Exception)
            {
                _ProgramPreferences = new ProgramPreferences();
                _ProgramPreferences.DefaultSaveLocation = "c:\\";
                _ProgramPreferences.AreaDefaultUomName = "ft²";
                _ProgramPreferences.FlowDefaultUomname = "ft³/min";
                _ProgramPreferences.LengthDefaultUomName = "Feet";
                _ProgramPreferences.PressureDefaultUomName = "Pascal";
                _ProgramPreferences.TemperatureDefaultUomName = "Fahrenheit";
                _ProgramPreferences.TimeDefaultUomName = "Minute";
                _ProgramPreferences.VolumeDefaultUomName = "ft³";
                _ProgramPreferences.WeightDefaultUomName = "Pound";
                _ProgramPreferences.DefaultTestStandardId = "1";
            }
        }

        public static void LoadDatabase()
        {
            // A fresh DataSet is assigned before ReadXml so rows from an earlier load are not
            // merged in, and the agent list is then rebuilt from it.
            NorraDex.ProgramData.FstDatabase = new NorraDex.Data.NorraDexDS();
            ProgramData.FstDatabase.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "\\xml\\AllData.xml");
            LoadFireSupressionAgents();
        }

        public static void SaveDatabase()
        {
            // Writes the in-memory DataSet over the same file LoadDatabase reads.
            NorraDex.ProgramData.FstDatabase.WriteXml(AppDomain.CurrentDomain.BaseDirectory + "\\xml\\AllData.xml");
        }


        /// <summary>
        /// Each tooltip joins two sentences with Environment.NewLine so it shows on two lines.
        /// </summary>
        public static string MinimumProtectedHeightTooltip = "Minimum Protected Height: Usually the height of the equipment (or high hazard) you are protecting. " + Environment.NewLine +
                "AHJ could require perhaps a foot above the equipment. From the lowest point: the floor or the floor under the raised floor.";

        public static string MaximumFloodedHeightTooltip = "Maximum Flooded (Protected) Height: The height of the room from the lowest point: the floor or the floor under the raised floor " + Environment.NewLine +
                "to the drop ceiling if not protected above or the overhead deck if protected above the drop ceiling.";
        public static string PretestEstimateTooltip = "Maximum allowable leakage area per selected standard, hold time condition, and test type.";
    }
}
