/*
 * Serializable holder of user preferences: default unit names for each kind of quantity, a unit
 * lock flag, a default save folder, a default test standard id, a recent-file list and predefined
 * text. Most properties only pass values through to their backing fields. DefaultSaveLocation
 * alone adds logic, falling back to Program.CurrentDirectory when the stored folder is not an
 * existing directory.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace NorraDex
{
    /*
     * ProgramPreferences holds some of the users preferences.
     */
    [Serializable]
    public class ProgramPreferences
    {
        private String _AreaDefaultUomName;
        private String _FlowDefaultUomname;
        private String _LengthDefaultUomName;
        private String _PressureDefaultUomName;
        private String _TemperatureDefaultUomName;
        private String _TimeDefaultUomName;
        private String _VolumeDefaultUomName;
        private String _WeightDefaultUomName;
        /// <summary>
        /// May hold a path that no longer exists; the getter checks it on every read.
        /// </summary>
        private String _DefaultSaveLocation;
        private bool _LockUOM;
        private String _DefaultTestStandardId;
        /// <summary>
        /// Has no initializer, so RecentFiles stays null until a list is assigned, and callers must
        /// allow for null.
        /// </summary>
        private List<String> _RecentFiles;
        private String _PredefinedText;

        public string AreaDefaultUomName {
            get { return _AreaDefaultUomName;}
            set {_AreaDefaultUomName = value;}
        }

        public string FlowDefaultUomname {
            get { return _FlowDefaultUomname;}
            set {_FlowDefaultUomname = value;}
        }

        public string LengthDefaultUomName {
            get { return _LengthDefaultUomName;}
            set {_LengthDefaultUomName = value;}
        }

        public string PressureDefaultUomName {
            get { return _PressureDefaultUomName;}
            set {_PressureDefaultUomName = value;}
        }

        public string TemperatureDefaultUomName {
            get { return _TemperatureDefaultUomName;}
            set {_TemperatureDefaultUomName = value;}
        }


        public string TimeDefaultUomName {
            get { return _TimeDefaultUomName;}
            set {_TimeDefaultUomName = value;}
        }


        public string VolumeDefaultUomName {
            get { return _VolumeDefaultUomName;}
            set {_VolumeDefaultUomName = value;}
        }


        public string WeightDefaultUomName {
            get { return _WeightDefaultUomName;}
            set {_WeightDefaultUomName = value;}
        }

        public String DefaultSaveLocation
        {
            get
            {
                // Null is stored back as an empty string. Directory.Exists reports an empty path
                // as missing, which selects the fallback folder.
                if ( null == _DefaultSaveLocation ) _DefaultSaveLocation = "";
                if (Directory.Exists(_DefaultSaveLocation) )
                {
                    return _DefaultSaveLocation;
                }
                else
                {
                    return Program.CurrentDirectory;
                }
            }
            // Any value is stored unchecked, so a missing folder is only caught when the getter
            // runs.
            set { _DefaultSaveLocation = value;}
        }

        public bool LockUOM
        {
            get { return _LockUOM; }
            set { _LockUOM = value; }
        }

        public String DefaultTestStandardId
        {
            get { return _DefaultTestStandardId; }
            set { _DefaultTestStandardId = value; }
        }

        public List<String> RecentFiles
        {
            get { return _RecentFiles; }
            set { _RecentFiles = value; }
        }


        public String PredefinedText
        {
            get { return _PredefinedText; }
            set { _PredefinedText = value; }
        }

    }
}
