/*
 * Holds every value of one enclosure integrity test in one object: job, company, site and zone
 * details, the fan test chosen by test standard, the unit name and shown value of each
 * measurement, room dimensions, pretest checks, witnesses and report text. Most setters store a
 * field and raise PropertyChanged with the property's own name, so bound views follow edits.
 * Setting TestStandardID looks the standard up in ProgramData.FstDatabase and builds a matching
 * DoorFanTest, carrying over the inputs of the previous one, and then passes that test's own
 * change events on. Save raises BeforeSave so listeners can write their state in, then writes the
 * whole object with BinaryFormatter to FileNameWithPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorraDex.Data;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;   // For saving and loading FST files
using System.Runtime.Serialization;
using System.IO;                                        // For saving and loading FST files

namespace NorraDex
{
    /// <summary>
    /// A class that holds all the information for a full FST File.
    /// </summary>
    [Serializable]
    public class FstFile : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only through the XmlString property. Nothing in this class builds it from the other
        /// fields, so it holds whatever a caller last stored, or null.
        /// </summary>
        private string _XmlString;
        /// <summary>
        /// The empty string, set by the constructor, marks a file with no location. Save checks for
        /// it and skips writing, and FormTitleText then shows no file name.
        /// </summary>
        private string _FileNameWithPath;
        /// <summary>
        /// Save clears this after a complete write. This class never sets it to true itself, so
        /// code that edits the data must raise the flag for the title asterisk to appear.
        /// </summary>
        private bool _HasUnsavedChanges;
        /// <summary>
        /// The TestStandardID setter replaces this with a new instance every time it is given an ID
        /// that is found in the database. See that setter for which inputs survive the swap.
        /// </summary>
        private DoorFanTest _FanTest;
        /// <summary>
        /// BinaryFormatter saves fields rather than properties, so the private field names from
        /// here down are part of what Save writes and what a later load matches.
        /// </summary>
        private string _JobID;
        /// <summary>
        /// The constructor fills this with the moment the object is created. A value read back from
        /// a file replaces it.
        /// </summary>
        private DateTime _TestDateTime;
        private string _Tester;
        /// <summary>
        /// Holds the ID last given to TestStandardID even when no matching standard row exists, so
        /// it can name a standard that FanTest does not reflect.
        /// </summary>
        private string _TestStandardID;
        /// <summary>
        /// This holds the job company information the physical address contact info for the company people
        /// </summary>
        private string _CompanyName;
        /// <summary>
        /// Like the company name above, these strings are set only through their properties. Each
        /// set raises a change event, and no format is checked, so phone, fax and email values are
        /// free text.
        /// </summary>
        private string _CompanyAddress;
        private string _CompanyPhone;
        private string _CompanyFax;
        private string _CompanyEmail;
        private string _CompanyContact;
        /// <summary>
        /// Address information where the enclousure is being tested.
        /// </summary>
        private string _TestSiteName;
        /// <summary>
        /// Each test-site value is reached only through its property below, and that property's
        /// setter raises PropertyChanged with the property's own name on every write.
        /// </summary>
        private string _TestSiteAddress;
        private string _TestSitePhone;
        private string _TestSiteFax;
        private string _TestSiteEmail;
        private string _TestSiteContact;
        /// <summary>
        /// The zone, agent and hazard details are all free text. DesignConcentration and
        /// HighHazardHeight are strings here, separate from the numeric values that FanTest and
        /// HighHazardHeightDisplayValue hold.
        /// </summary>
        private string _ZoneNameNumber;
        private string _ZoneLocation;
        private string _ZoneDescription;
        /// <summary>
        /// Stored as given. Unlike TestStandardID, setting it does no database lookup and does not
        /// touch FanTest or its FireSupressionAgent.
        /// </summary>
        private string _SupressionAgentID;
        private string _DesignConcentration;
        private string _HighHazardDescription;
        private string _HighHazardHeight;

        /// <summary>
        /// Starts a file with no location and the test time set to now. Every other field keeps its
        /// default (null strings and lists, zero numbers, false flags) until it is set.
        /// BinaryFormatter does not run this constructor when it reads a saved object back, so a
        /// loaded file gets its values only from the stream.
        /// </summary>
        public FstFile()
        {
            // Empty rather than null because Save compares FileNameWithPath with "" to decide
            // whether to write.
            _FileNameWithPath = "";
            // DateTime.Now gives local time. The user can replace it through TestDateTime, which
            // raises its own notification.
            _TestDateTime = DateTime.Now;
        }

        /// <summary>
        /// The name of the FST file with the complete path.
        /// </summary>
        public string FileNameWithPath
        {
            // A plain get and set with no notification. FormTitleText reads this, so a bound title
            // is not told when the path changes, and the caller must refresh it.
            get { return _FileNameWithPath; } set { _FileNameWithPath = value; }
        }

        /// <summary>
        /// The Xml representation of the data in this Fst File object.
        /// </summary>
        public string XmlString
        {
            // A plain holder with no change event. Save does not use this value; the file is
            // written by serializing the fields.
            get { return _XmlString; }
            set { _XmlString = value; }
        }

        /// <summary>
        /// This tells us if there are unsaved changes in the FST file.
        /// </summary>
        public bool HasUnsavedChanges
        {
            // Setting this raises no PropertyChanged, so a view that shows FormTitleText must be
            // refreshed by the caller after this flag changes.
            get { return _HasUnsavedChanges; }
            set { _HasUnsavedChanges = value; }
        }

        /// <summary>
        /// Assigning a test here raises only "FanTest". It does not attach FanTest_PropertyChanged,
        /// so a test set directly, rather than through TestStandardID, does not have its own
        /// changes forwarded through this object.
        /// </summary>
        public DoorFanTest FanTest
        {
            get
            {
                return _FanTest;
            }
            set
            {
                _FanTest = value;
                NotifyPropertyChanged("FanTest");
            }
        }
        /// <summary>
        /// Raises "JobID" on every set, even when the value is unchanged. The property names passed
        /// to NotifyPropertyChanged are plain strings and must match the property exactly for
        /// bindings to react.
        /// </summary>
        public string JobID
        {
            get
            {
                return _JobID;
            }
            set
            {
                _JobID = value;
                NotifyPropertyChanged("JobID");
            }
        }
        /// <summary>
        /// Unlike the constructor default, a value set here is announced as "TestDateTime". Any
        /// DateTime is accepted without a range check.
        /// </summary>
        public DateTime TestDateTime
        {
            get
            {
                return _TestDateTime;
            }
            set
            {
                _TestDateTime = value;
                NotifyPropertyChanged("TestDateTime");
            }
        }
        public string Tester
        {
            get
            {
                return _Tester;
            }
            set
            {
                _Tester = value;
                NotifyPropertyChanged("Tester");
            }
        }
        /// <summary>
        /// Picks the fire test standard and rebuilds FanTest to match it. On an ID found in the
        /// TestStandard table it creates the DoorFanTest subclass named by the row's ClassName,
        /// copies the shared inputs from the current test if there is one, applies the row's Name
        /// and ShowTestType, announces the ID and attaches forwarding of the new test's events. A
        /// null ID or an unknown ID stores the field and does nothing else.
        /// </summary>
        public string TestStandardID
        {
            get
            {
                return _TestStandardID;
            }
            set
            {
                // Stored before the lookup, so the ID is kept even when it is null or matches no
                // row. In those cases FanTest is left as it was and no notification is raised.
                _TestStandardID = value;
                // A null ID skips all the rest: neither FanTest nor any other field is cleared.
                if (value != null)
                {
                    // Uses the shared dataset held by ProgramData. It must already be loaded when
                    // this setter runs, because the TestStandard table is read from it directly.
                    NorraDexDS norraDexDS = ProgramData.FstDatabase;
                    // FirstOrDefault returns the first row whose ID equals the value, or null when
                    // none does. If two rows shared an ID, only the first in table order would be
                    // used.
                    NorraDexDS.TestStandardRow fireTestStandardRow =
                                                norraDexDS.TestStandard.Where<NorraDexDS.TestStandardRow>(row => row.ID == value).FirstOrDefault<NorraDexDS.TestStandardRow>();
                    // When no row matches, the method ends here and the stored ID no longer agrees
                    // with FanTest.
                    if (fireTestStandardRow != null)
                    {
                        // With no test yet there is nothing to carry over, so a new test with its
                        // default inputs is built.
                        if (FanTest == null)
                        {
                            // The row's ClassName picks the concrete test type. For example, a row
                            // with ClassName "Nfpa2012" gives a new Nfpa2012. The string switch
                            // matches exactly, so "nfpa2012" would fall to the default case.
                            switch (fireTestStandardRow.ClassName)
                            {
                                case "Nfpa2004":
                                    FanTest = new Nfpa2004();
                                    break;
                                case "Nfpa2012":
                                    FanTest = new Nfpa2012();
                                    break;
                                case "NEN15004":
                                    FanTest = new NEN15004();
                                    break;
                                case "Nfpa2015":
                                    FanTest = new Nfpa2015();
                                    break;
                                // Every ClassName not listed, including null, ends here and yields
                                // Nfpa2004.
                                default: // Default to 2004, as the second switch does
                                    FanTest = new Nfpa2004();
                                    break;
                            }
                        }
                        else
                        {
                            // With a test already present, a fresh instance of the chosen type is
                            // built and then filled from the old one, so the measurements entered
                            // so far survive a change of standard.
                            DoorFanTest newFanTest;
                            // This switch must list the same ClassName cases and the same default
                            // as the one above, so that both paths give the same type for a given
                            // row.
                            switch (fireTestStandardRow.ClassName)
                            {
                                case "Nfpa2004":
                                    newFanTest = new Nfpa2004();
                                    break;
                                case "Nfpa2012":
                                    newFanTest = new Nfpa2012();
                                    break;
                                case "NEN15004":
                                    newFanTest = new NEN15004();
                                    break;
                                case "Nfpa2015":
                                    newFanTest = new Nfpa2015();
                                    break;
                                default: // Default to 2004
                                    newFanTest = new Nfpa2004();
                                    break;                                    
                            }

                            // Copies each shared input, one property at a time, from the current
                            // FanTest before it is replaced. A property added to DoorFanTest is
                            // lost on every change of standard unless a line is added here.
                            newFanTest.AgentDesignConcentrationPercent = FanTest.AgentDesignConcentrationPercent;
                            newFanTest.BiasPressureDuringDischargeConditionsInPa = FanTest.BiasPressureDuringDischargeConditionsInPa;
                            newFanTest.BiasPressureDuringFanTestConditionsInPa = FanTest.BiasPressureDuringFanTestConditionsInPa;
                            // The five depressurization flow and pressure points and, further
                            // down, the five pressurization points are the fan test readings. They
                            // are copied by number, so point 3 of the old test becomes point 3 of
                            // the new one.
                            newFanTest.DepressurizationFlow1 = FanTest.DepressurizationFlow1;
                            newFanTest.DepressurizationFlow2 = FanTest.DepressurizationFlow2;
                            newFanTest.DepressurizationFlow3 = FanTest.DepressurizationFlow3;
                            newFanTest.DepressurizationFlow4 = FanTest.DepressurizationFlow4;
                            newFanTest.DepressurizationFlow5 = FanTest.DepressurizationFlow5;
                            newFanTest.DepressurizationPressure1 = FanTest.DepressurizationPressure1;
                            newFanTest.DepressurizationPressure2 = FanTest.DepressurizationPressure2;
                            newFanTest.DepressurizationPressure3 = FanTest.DepressurizationPressure3;
                            newFanTest.DepressurizationPressure4 = FanTest.DepressurizationPressure4;
                            newFanTest.DepressurizationPressure5 = FanTest.DepressurizationPressure5;
                            newFanTest.FireSupressionAgent = FanTest.FireSupressionAgent;
                            newFanTest.IsAirDirectionInDischargeConditions = FanTest.IsAirDirectionInDischargeConditions;
                            newFanTest.IsAirDirectionInFanTestConditions = FanTest.IsAirDirectionInFanTestConditions;
                            newFanTest.IsAirDirectionOutDischargeConditions = FanTest.IsAirDirectionOutDischargeConditions;
                            newFanTest.IsAirDirectionOutFanTestConditions = FanTest.IsAirDirectionOutFanTestConditions;
                            newFanTest.IsBCLA = FanTest.IsBCLA;
                            newFanTest.IsContinuousMix = FanTest.IsContinuousMix;
                            newFanTest.IsDescendingInterface = FanTest.IsDescendingInterface;
                            newFanTest.MaxProtectedHeightInMeters = FanTest.MaxProtectedHeightInMeters;
                            newFanTest.MinimumCleanAgentFinalConcentrationPercent = FanTest.MinimumCleanAgentFinalConcentrationPercent;
                            newFanTest.MinimumProtectedHeightInMeters = FanTest.MinimumProtectedHeightInMeters;
                            // Name and ShowTestType are copied here, but both are overwritten
                            // below from the standard row, so after the swap they always come from
                            // the database.
                            newFanTest.Name = FanTest.Name;
                            newFanTest.PressurizationFlow1 = FanTest.PressurizationFlow1;
                            newFanTest.PressurizationFlow2 = FanTest.PressurizationFlow2;
                            newFanTest.PressurizationFlow3 = FanTest.PressurizationFlow3;
                            newFanTest.PressurizationFlow4 = FanTest.PressurizationFlow4;
                            newFanTest.PressurizationFlow5 = FanTest.PressurizationFlow5;
                            newFanTest.PressurizationPressure1 = FanTest.PressurizationPressure1;
                            newFanTest.PressurizationPressure2 = FanTest.PressurizationPressure2;
                            newFanTest.PressurizationPressure3 = FanTest.PressurizationPressure3;
                            newFanTest.PressurizationPressure4 = FanTest.PressurizationPressure4;
                            newFanTest.PressurizationPressure5 = FanTest.PressurizationPressure5;
                            newFanTest.ProtectedZoneVolumeInM3 = FanTest.ProtectedZoneVolumeInM3;
                            newFanTest.ShowTestType = FanTest.ShowTestType;
                            newFanTest.TemperatureInsideZoneInCelcius = FanTest.TemperatureInsideZoneInCelcius;
                            newFanTest.TemperatureOutsideZoneInCelcius = FanTest.TemperatureOutsideZoneInCelcius;
                            newFanTest.UseInstalledConcentration = FanTest.UseInstalledConcentration;
                            // InstalledConcentrationAmount travels with UseInstalledConcentration.
                            // Both live on the test, separate from this file's
                            // InstalledAgentAmountValue.
                            newFanTest.InstalledConcentrationAmount = FanTest.InstalledConcentrationAmount;

                            // Assigning through the FanTest property raises "FanTest" here, before
                            // the new test's Name and ShowTestType are set below. A listener that
                            // reacts at once therefore still sees the copied values.
                            FanTest = newFanTest;
                        }

                        // Runs in both branches, after the new test exists: the row's ShowTestType
                        // and Name replace whatever was copied or defaulted.
                        FanTest.ShowTestType = fireTestStandardRow.ShowTestType;
                        FanTest.Name = fireTestStandardRow.Name;
                        // Raised only on this path, that is, when a row was found. It comes after
                        // FanTest is ready, so a handler that reads FanTest sees the new test.
                        NotifyPropertyChanged("TestStandardID");

                        // Each successful set creates a new test, and this attaches forwarding to
                        // that new test. It runs after Name and ShowTestType are set, so any
                        // change events those two assignments raise are not forwarded.
                        if (_FanTest != null)
                        {
                            _FanTest.PropertyChanged += FanTest_PropertyChanged;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Passes the fan test's change events on through this object's PropertyChanged without
        /// change. The sender stays the fan test, not this FstFile, and the name is the fan test's
        /// property name, so a listener that must tell the two apart has to check the sender.
        /// </summary>
        private void FanTest_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without subscribers the event field is null. It is also null right after a file is
            // loaded, because the event is not serialized.
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, e);
            }
        }
        /// <summary>
        /// Raises PropertyChanged with this object as the sender and the given name. The name is a
        /// string, so a misspelt one raises an event that no binding matches, and no error is
        /// raised.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }        
        /// <summary>
        /// The name of the job company.
        /// </summary>        
        public string CompanyName
        {
            get { return _CompanyName; }
            // The company and site setters below all follow this pattern: store the value, then
            // notify. They do no equality check and no validation, so any string, including null
            // or empty, is accepted and announced.
            set
            {
                _CompanyName = value;
                NotifyPropertyChanged("CompanyName");
            }
        }

        /// <summary>
        /// The address of the job company.
        /// </summary>
        public string CompanyAddress
        {
            get { return _CompanyAddress; }
            set
            {
                _CompanyAddress = value;
                NotifyPropertyChanged("CompanyAddress");
            }
        }

        /// <summary>
        /// The phone number of the job company.
        /// </summary>
        public string CompanyPhone
        {
            // Phone and fax are strings, so no digit or format check is done. Whatever the user
            // types is stored and later saved as is.
            get { return _CompanyPhone; }
            set
            {
                _CompanyPhone = value;
                NotifyPropertyChanged("CompanyPhone");
            }
        }

        /// <summary>
        /// The fax number of the job company.
        /// </summary>
        public string CompanyFax
        {
            get { return _CompanyFax; }
            set
            {
                _CompanyFax = value;
                NotifyPropertyChanged("CompanyFax");
            }
        }

        /// <summary>
        /// The email address of the job company.
        /// </summary>
        public string CompanyEmail
        {
            get { return _CompanyEmail; }
            set
            {
                _CompanyEmail = value;
                NotifyPropertyChanged("CompanyEmail");
            }
        }

        /// <summary>
        /// The company contact name of the job company.
        /// </summary>
        public string CompanyContact
        {
            get { return _CompanyContact; }
            set
            {
                _CompanyContact = value;
                NotifyPropertyChanged("CompanyContact");
            }
        }

        /// <summary>
        /// The name of the test site.
        /// </summary>
        public string TestSiteName
        {
            // The test-site group mirrors the company group field for field. The two are
            // independent, so the same address has to be entered twice when the company and the
            // site coincide.
            get { return _TestSiteName; }
            set
            {
                _TestSiteName = value;
                NotifyPropertyChanged("TestSiteName");
            }
        }

        /// <summary>
        /// The address of the test site.
        /// </summary>
        public string TestSiteAddress
        {
            get { return _TestSiteAddress; }
            set
            {
                _TestSiteAddress = value;
                NotifyPropertyChanged("TestSiteAddress");
            }
        }

        /// <summary>
        /// The phone number of the test site.
        /// </summary>
        public string TestSitePhone
        {
            get { return _TestSitePhone; }
            set
            {
                _TestSitePhone = value;
                NotifyPropertyChanged("TestSitePhone");
            }
        }

        /// <summary>
        /// The fax number of the test site.
        /// </summary>
        public string TestSiteFax
        {
            get { return _TestSiteFax; }
            set
            {
                _TestSiteFax = value;
                NotifyPropertyChanged("TestSiteFax");
            }
        }

        /// <summary>
        /// The email address of the test site.
        /// </summary>
        public string TestSiteEmail
        {
            get { return _TestSiteEmail; }
            set
            {
                _TestSiteEmail = value;
                NotifyPropertyChanged("TestSiteEmail");
            }
        }

        /// <summary>
        /// The contact person at the test site.
        /// </summary>
        public string TestSiteContact
        {
            get { return _TestSiteContact; }
            set
            {
                _TestSiteContact = value;
                NotifyPropertyChanged("TestSiteContact");
            }
        }
        /// <summary>
        /// The zone properties have no XML summary. Like the site fields, they notify on every set
        /// and accept any string.
        /// </summary>
        public string ZoneNameNumber
        {
            get { return _ZoneNameNumber; }
            set
            {
                _ZoneNameNumber = value;
                NotifyPropertyChanged("ZoneNameNumber");
            }
        }
        public string ZoneLocation
        {
            get { return _ZoneLocation; }
            set
            {
                _ZoneLocation = value;
                NotifyPropertyChanged("ZoneLocation");
            }
        }
        public string ZoneDescription
        {
            get { return _ZoneDescription; }
            set
            {
                _ZoneDescription = value;
                NotifyPropertyChanged("ZoneDescription");
            }
        }
        /// <summary>
        /// Changing this does not update FanTest.FireSupressionAgent; the two are set separately.
        /// </summary>
        public string SupressionAgentID
        {
            get { return _SupressionAgentID; }
            set
            {
                _SupressionAgentID = value;
                NotifyPropertyChanged("SupressionAgentID");
            }
        }

        /// <summary>
        /// Kept as text, so no number is checked. The design concentration used by the fan test is
        /// FanTest.AgentDesignConcentrationPercent, which this setter does not change.
        /// </summary>
        public string DesignConcentration
        {
            get { return _DesignConcentration; }
            set
            {
                _DesignConcentration = value;
                NotifyPropertyChanged("DesignConcentration");
            }
        }

        public string HighHazardDescription
        {
            get { return _HighHazardDescription; }
            set
            {
                _HighHazardDescription = value;
                NotifyPropertyChanged("HighHazardDescription");
            }
        }

        /// <summary>
        /// A string separate from HighHazardHeightDisplayValue and HighHazardHeightUomName. Setting
        /// one of these does not change the others.
        /// </summary>
        public string HighHazardHeight
        {
            get { return _HighHazardHeight; }
            set
            {
                _HighHazardHeight = value;
                NotifyPropertyChanged("HighHazardHeight");
            }
        }
        /// <summary>
        /// The field: target puts NonSerialized on the delegate field the compiler makes behind the
        /// event. Subscribers are therefore not written into the file, and BinaryFormatter does not
        /// try to serialize them. After loading, the event has no subscribers until they are
        /// attached again.
        /// </summary>
        [field:NonSerialized()]
        public event EventHandler FanTestChanged;
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Saves this FST file object to its file with path.
        /// </summary>
        public void Save()
        {
            // Listeners put what is not kept in the fields, such as the units shown, into the file.
            if (BeforeSave != null)
            {
                // BeforeSave is raised first and on every call, even when no path is set and
                // nothing is written. Listeners can use it to copy shown state into the fields
                // before they are serialized.
                BeforeSave(this, EventArgs.Empty);
            }
            // An empty path means no location has been chosen. Save then returns without writing
            // and leaves HasUnsavedChanges as it was.
            if (FileNameWithPath != "")
            {
                // BinaryFormatter writes each field of this object that is not marked
                // NonSerialized, and every object reachable from those fields, such as FanTest,
                // LeakSurveyResultList and GraphDataPoints. Each of those types must be marked
                // serializable, or Serialize throws a SerializationException.
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create overwrites an existing file from the start, and FileShare.None
                // keeps other handles out while the file is open. The using block closes the
                // stream even when Serialize throws.
                using (Stream stream = new FileStream(FileNameWithPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // If this throws, the exception leaves Save before the flag below is cleared,
                    // so the file stays marked as having unsaved changes.
                    formatter.Serialize(stream, this);
                }
                // Cleared only after a complete write. This raises no notification, so the caller
                // must refresh FormTitleText for the asterisk to go.
                HasUnsavedChanges = false;
            }
        }
        /// <summary>
        /// Not serialized, like the other events, so handlers have to be attached again to an
        /// object that was read from a file.
        /// </summary>
        [field: NonSerialized()]
        public event EventHandler BeforeSave;

        /// <summary>
        /// Each measurement stores its unit name as its own string, apart from the number. These
        /// unit setters only notify when the new name differs, compared by string value. For
        /// example, setting "m" when the name is already "m" raises nothing, so repeated writes of
        /// the same name cause no event.
        /// </summary>
        private string _HighHazardHeightUomName;
        public string HighHazardHeightUomName
        {
            get { return _HighHazardHeightUomName; }
            set
            {
                if (_HighHazardHeightUomName != value)
                {
                    _HighHazardHeightUomName = value;
                    NotifyPropertyChanged("HighHazardHeightUomName");
                }
            }
        }
        /// <summary>
        /// The unit for MinProtectedHeightDisplayValue. No unit conversion is done in this class,
        /// so changing the name leaves the stored number as it is.
        /// </summary>
        private string _MinProtectedHeightUomName;
        public string MinProtectedHeightUomName
        {
            get { return _MinProtectedHeightUomName; }
            set
            {
                if (_MinProtectedHeightUomName != value)
                {
                    _MinProtectedHeightUomName = value;
                    NotifyPropertyChanged("MinProtectedHeightUomName");
                }
            }
        }
        /// <summary>
        /// The unit for ProtectedZoneVolumeDisplayValue. FanTest keeps its own
        /// ProtectedZoneVolumeInM3, which this name does not affect.
        /// </summary>
        private string _ProtectedZoneVolumeUomName;
        public string ProtectedZoneVolumeUomName
        {
            get { return _ProtectedZoneVolumeUomName; }
            set
            {
                if (_ProtectedZoneVolumeUomName != value)
                {
                    _ProtectedZoneVolumeUomName = value;
                    NotifyPropertyChanged("ProtectedZoneVolumeUomName");
                }
            }
        }

        /// <summary>
        /// The unit for MaxProtectedHeightDisplayValue, paired with it in the same way as the
        /// minimum height name above.
        /// </summary>
        private string _MaxProtectedHeightUomName;
        public string MaxProtectedHeightUomName
        {
            get { return _MaxProtectedHeightUomName; }
            set
            {
                if (_MaxProtectedHeightUomName != value)
                {
                    _MaxProtectedHeightUomName = value;
                    NotifyPropertyChanged("MaxProtectedHeightUomName");
                }
            }
        }
        /// <summary>
        /// Bias pressure units exist for two conditions, discharge and fan test, each paired with
        /// its own display value below.
        /// </summary>
        private string _BiasPressureDuringDischargeConditionsUomName;
        public string BiasPressureDuringDischargeConditionsUomName
        {
            get { return _BiasPressureDuringDischargeConditionsUomName; }
            set
            {
                if (_BiasPressureDuringDischargeConditionsUomName != value)
                {
                    _BiasPressureDuringDischargeConditionsUomName = value;
                    NotifyPropertyChanged("BiasPressureDuringDischargeConditionsUomName");
                }
            }
        }
        private string _BiasPressureDuringFanTestConditionsUomName;
        public string BiasPressureDuringFanTestConditionsUomName
        {
            get { return _BiasPressureDuringFanTestConditionsUomName; }
            set
            {
                if (_BiasPressureDuringFanTestConditionsUomName != value)
                {
                    _BiasPressureDuringFanTestConditionsUomName = value;
                    NotifyPropertyChanged("BiasPressureDuringFanTestConditionsUomName");
                }
            }
        }
        /// <summary>
        /// The temperature unit names pair with TemperatureInsideZoneDisplayValue and
        /// TemperatureOutsideZoneDisplayValue. FanTest holds its own Celsius values separately.
        /// </summary>
        private string _TemperatureInsideZoneUomName;
        public string TemperatureInsideZoneUomName
        {
            get { return _TemperatureInsideZoneUomName; }
            set
            {
                if (_TemperatureInsideZoneUomName != value)
                {
                    _TemperatureInsideZoneUomName = value;
                    NotifyPropertyChanged("TemperatureInsideZoneUomName");
                }
            }
        }
        private string _TemperatureOutsideZoneUomName;
        public string TemperatureOutsideZoneUomName
        {
            get { return _TemperatureOutsideZoneUomName; }
            set
            {
                if (_TemperatureOutsideZoneUomName != value)
                {
                    _TemperatureOutsideZoneUomName = value;
                    NotifyPropertyChanged("TemperatureOutsideZoneUomName");
                }
            }
        }
        /// <summary>
        /// The five depressurization and five pressurization readings each get a pressure unit and
        /// a flow unit, numbered 1 to 5 to match the five points that TestStandardID copies between
        /// fan tests.
        /// </summary>
        private string _DepressurizationPressure1UomName;
        public string DepressurizationPressure1UomName
        {
            get { return _DepressurizationPressure1UomName; }
            set
            {
                if (_DepressurizationPressure1UomName != value)
                {
                    _DepressurizationPressure1UomName = value;
                    NotifyPropertyChanged("DepressurizationPressure1UomName");
                }
            }
        }
        private string _DepressurizationPressure2UomName;
        public string DepressurizationPressure2UomName
        {
            get { return _DepressurizationPressure2UomName; }
            set
            {
                if (_DepressurizationPressure2UomName != value)
                {
                    _DepressurizationPressure2UomName = value;
                    NotifyPropertyChanged("DepressurizationPressure2UomName");
                }
            }
        }
        private string _DepressurizationPressure3UomName;
        public string DepressurizationPressure3UomName
        {
            get { return _DepressurizationPressure3UomName; }
            set
            {
                if (_DepressurizationPressure3UomName != value)
                {
                    _DepressurizationPressure3UomName = value;
                    NotifyPropertyChanged("DepressurizationPressure3UomName");
                }
            }
        }
        private string _DepressurizationPressure4UomName;
        public string DepressurizationPressure4UomName
        {
            get { return _DepressurizationPressure4UomName; }
            set
            {
                if (_DepressurizationPressure4UomName != value)
                {
                    _DepressurizationPressure4UomName = value;
                    NotifyPropertyChanged("DepressurizationPressure4UomName");
                }
            }
        }
        private string _DepressurizationPressure5UomName;
        public string DepressurizationPressure5UomName
        {
            get { return _DepressurizationPressure5UomName; }
            set
            {
                if (_DepressurizationPressure5UomName != value)
                {
                    _DepressurizationPressure5UomName = value;
                    NotifyPropertyChanged("DepressurizationPressure5UomName");
                }
            }
        }
        /// <summary>
        /// The flow units for the depressurization points follow. Each one compares and notifies on
        /// its own, so points may carry different units.
        /// </summary>
        private string _DepressurizationFlow1UomName;
        public string DepressurizationFlow1UomName
        {
            get { return _DepressurizationFlow1UomName; }
            set
            {
                if (_DepressurizationFlow1UomName != value)
                {
                    _DepressurizationFlow1UomName = value;
                    NotifyPropertyChanged("DepressurizationFlow1UomName");
                }
            }
        }
        private string _DepressurizationFlow2UomName;
        public string DepressurizationFlow2UomName
        {
            get { return _DepressurizationFlow2UomName; }
            set
            {
                if (_DepressurizationFlow2UomName != value)
                {
                    _DepressurizationFlow2UomName = value;
                    NotifyPropertyChanged("DepressurizationFlow2UomName");
                }
            }
        }
        private string _DepressurizationFlow3UomName;
        public string DepressurizationFlow3UomName
        {
            get { return _DepressurizationFlow3UomName; }
            set
            {
                if (_DepressurizationFlow3UomName != value)
                {
                    _DepressurizationFlow3UomName = value;
                    NotifyPropertyChanged("DepressurizationFlow3UomName");
                }
            }
        }
        private string _DepressurizationFlow4UomName;
        public string DepressurizationFlow4UomName
        {
            get { return _DepressurizationFlow4UomName; }
            set
            {
                if (_DepressurizationFlow4UomName != value)
                {
                    _DepressurizationFlow4UomName = value;
                    NotifyPropertyChanged("DepressurizationFlow4UomName");
                }
            }
        }
        private string _DepressurizationFlow5UomName;
        public string DepressurizationFlow5UomName
        {
            get { return _DepressurizationFlow5UomName; }
            set
            {
                if (_DepressurizationFlow5UomName != value)
                {
                    _DepressurizationFlow5UomName = value;
                    NotifyPropertyChanged("DepressurizationFlow5UomName");
                }
            }
        }
        /// <summary>
        /// The pressurization pressure units mirror the depressurization set above, one per
        /// reading.
        /// </summary>
        private string _PressurizationPressure1UomName;
        public string PressurizationPressure1UomName
        {
            get { return _PressurizationPressure1UomName; }
            set
            {
                if (_PressurizationPressure1UomName != value)
                {
                    _PressurizationPressure1UomName = value;
                    NotifyPropertyChanged("PressurizationPressure1UomName");
                }
            }
        }
        private string _PressurizationPressure2UomName;
        public string PressurizationPressure2UomName
        {
            get { return _PressurizationPressure2UomName; }
            set
            {
                if (_PressurizationPressure2UomName != value)
                {
                    _PressurizationPressure2UomName = value;
                    NotifyPropertyChanged("PressurizationPressure2UomName");
                }
            }
        }
        private string _PressurizationPressure3UomName;
        public string PressurizationPressure3UomName
        {
            get { return _PressurizationPressure3UomName; }
            set
            {
                if (_PressurizationPressure3UomName != value)
                {
                    _PressurizationPressure3UomName = value;
                    NotifyPropertyChanged("PressurizationPressure3UomName");
                }
            }
        }
        private string _PressurizationPressure4UomName;
        public string PressurizationPressure4UomName
        {
            get { return _PressurizationPressure4UomName; }
            set
            {
                if (_PressurizationPressure4UomName != value)
                {
                    _PressurizationPressure4UomName = value;
                    NotifyPropertyChanged("PressurizationPressure4UomName");
                }
            }
        }
        private string _PressurizationPressure5UomName;
        public string PressurizationPressure5UomName
        {
            get { return _PressurizationPressure5UomName; }
            set
            {
                if (_PressurizationPressure5UomName != value)
                {
                    _PressurizationPressure5UomName = value;
                    NotifyPropertyChanged("PressurizationPressure5UomName");
                }
            }
        }
        /// <summary>
        /// The pressurization flow units, one per reading, each announced under its own name only
        /// when it changes.
        /// </summary>
        private string _PressurizationFlow1UomName;
        public string PressurizationFlow1UomName
        {
            get { return _PressurizationFlow1UomName; }
            set
            {
                if (_PressurizationFlow1UomName != value)
                {
                    _PressurizationFlow1UomName = value;
                    NotifyPropertyChanged("PressurizationFlow1UomName");
                }
            }
        }
        private string _PressurizationFlow2UomName;
        public string PressurizationFlow2UomName
        {
            get { return _PressurizationFlow2UomName; }
            set
            {
                if (_PressurizationFlow2UomName != value)
                {
                    _PressurizationFlow2UomName = value;
                    NotifyPropertyChanged("PressurizationFlow2UomName");
                }
            }
        }
        private string _PressurizationFlow3UomName;
        public string PressurizationFlow3UomName
        {
            get { return _PressurizationFlow3UomName; }
            set
            {
                if (_PressurizationFlow3UomName != value)
                {
                    _PressurizationFlow3UomName = value;
                    NotifyPropertyChanged("PressurizationFlow3UomName");
                }
            }
        }
        private string _PressurizationFlow4UomName;
        public string PressurizationFlow4UomName
        {
            get { return _PressurizationFlow4UomName; }
            set
            {
                if (_PressurizationFlow4UomName != value)
                {
                    _PressurizationFlow4UomName = value;
                    NotifyPropertyChanged("PressurizationFlow4UomName");
                }
            }
        }
        private string _PressurizationFlow5UomName;
        public string PressurizationFlow5UomName
        {
            get { return _PressurizationFlow5UomName; }
            set
            {
                if (_PressurizationFlow5UomName != value)
                {
                    _PressurizationFlow5UomName = value;
                    NotifyPropertyChanged("PressurizationFlow5UomName");
                }
            }
        }
        /// <summary>
        /// The unit for HoldTimeDisplayValue. Like the other unit names, it is only stored, and
        /// nothing in this class converts the hold time.
        /// </summary>
        private string _HoldTimeUomName;
        public string HoldTimeUomName
        {
            get { return _HoldTimeUomName; }
            set
            {
                if (_HoldTimeUomName != value)
                {
                    _HoldTimeUomName = value;
                    NotifyPropertyChanged("HoldTimeUomName");
                }
            }
        }
        /// <summary>
        /// Zero never leaves the getter: the default 0 becomes 6 on the first read and is stored,
        /// so a new file, or one loaded with 0, reads as 6.
        /// </summary>
        private int _GraphDataPointCount;
        public int GraphDataPointCount
        {
            get 
            {
                // The getter writes the field without a notification. If the setter is given 0, it
                // announces "GraphDataPointCount", but the next read still returns 6.
                if (_GraphDataPointCount == 0)
                {
                    _GraphDataPointCount = 6;
                }
                return _GraphDataPointCount;
            }
            // Every other value, including negatives, is stored and announced as given.
            set { _GraphDataPointCount = value; NotifyPropertyChanged("GraphDataPointCount"); }
        }
        /// <summary>
        /// Unlike DataPoints, this dictionary is saved with the file. Its setter raises no
        /// notification. Its keys are doubles, so two points with the same key cannot both be held.
        /// </summary>
        private Dictionary<double, double> _GraphDataPoints;
        public Dictionary<double, double> GraphDataPoints
        {
            get { return _GraphDataPoints; }
            set { _GraphDataPoints = value; }
        }
        /// <summary>
        /// Display values are the numbers as shown in the chosen unit. Their setters ignore NaN and
        /// unchanged input. NaN never equals anything, so without the IsNaN test it would always
        /// pass the != check and be stored. Infinity is accepted.
        /// </summary>
        private double _MinProtectedHeightDisplayValue;
        public double MinProtectedHeightDisplayValue
        {
            get { return _MinProtectedHeightDisplayValue; }
            set
            {
                // For example, with 2.5 stored: setting 2.5 changes nothing and raises nothing;
                // setting NaN is ignored and 2.5 stays; setting 3 stores it and raises
                // "MinProtectedHeightDisplayValue".
                if ((_MinProtectedHeightDisplayValue != value) && !double.IsNaN(value))
                {
                    _MinProtectedHeightDisplayValue = value;
                    NotifyPropertyChanged("MinProtectedHeightDisplayValue");
                }
            }
        }

        /// <summary>
        /// The same rule as the minimum height: an equal or NaN value is dropped without an event.
        /// </summary>
        private double _MaxProtectedHeightDisplayValue;
        public double MaxProtectedHeightDisplayValue
        {
            get
            {
                return _MaxProtectedHeightDisplayValue;
            }
            set
            {
                if ((_MaxProtectedHeightDisplayValue != value) && !double.IsNaN(value))
                {
                    _MaxProtectedHeightDisplayValue = value;
                    NotifyPropertyChanged("MaxProtectedHeightDisplayValue");
                }
            }
        }
        /// <summary>
        /// The bias pressure display values for the two conditions. FanTest's Pa values are
        /// separate, and nothing here converts between the two.
        /// </summary>
        private double _BiasPressureDuringDischargeConditionsDisplayValue;
        public double BiasPressureDuringDischargeConditionsDisplayValue
        {
            get { return _BiasPressureDuringDischargeConditionsDisplayValue; }
            set
            {
                if (_BiasPressureDuringDischargeConditionsDisplayValue != value && !double.IsNaN(value))
                {
                    _BiasPressureDuringDischargeConditionsDisplayValue = value;
                    NotifyPropertyChanged("BiasPressureDuringDischargeConditionsDisplayValue");
                }
            }
        }
        private double _BiasPressureDuringFanTestConditionsDisplayValue;
        public double BiasPressureDuringFanTestConditionsDisplayValue
        {
            get { return _BiasPressureDuringFanTestConditionsDisplayValue; }
            set
            {
                if (_BiasPressureDuringFanTestConditionsDisplayValue != value && !double.IsNaN(value))
                {
                    _BiasPressureDuringFanTestConditionsDisplayValue = value;
                    NotifyPropertyChanged("BiasPressureDuringFanTestConditionsDisplayValue");
                }
            }
        }

        /// <summary>
        /// The leakage area display values for the five depressurization points. This class does
        /// not work them out from flow and pressure; it only keeps what is set.
        /// </summary>
        private double _DepressurizationLeakageArea1DisplayValue;
        public double DepressurizationLeakageArea1DisplayValue
        {
            get { return _DepressurizationLeakageArea1DisplayValue; }
            set
            {
                if (_DepressurizationLeakageArea1DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationLeakageArea1DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea1DisplayValue");
                }
            }
        }
        private double _DepressurizationLeakageArea2DisplayValue;
        public double DepressurizationLeakageArea2DisplayValue
        {
            get { return _DepressurizationLeakageArea2DisplayValue; }
            set
            {
                if (_DepressurizationLeakageArea2DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationLeakageArea2DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea2DisplayValue");
                }
            }
        }
        private double _DepressurizationLeakageArea3DisplayValue;
        public double DepressurizationLeakageArea3DisplayValue
        {
            get { return _DepressurizationLeakageArea3DisplayValue; }
            set
            {
                if (_DepressurizationLeakageArea3DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationLeakageArea3DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea3DisplayValue");
                }
            }
        }
        private double _DepressurizationLeakageArea4DisplayValue;
        public double DepressurizationLeakageArea4DisplayValue
        {
            get { return _DepressurizationLeakageArea4DisplayValue; }
            set
            {
                if (_DepressurizationLeakageArea4DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationLeakageArea4DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea4DisplayValue");
                }
            }
        }
        private double _DepressurizationLeakageArea5DisplayValue;
        public double DepressurizationLeakageArea5DisplayValue
        {
            get { return _DepressurizationLeakageArea5DisplayValue; }
            set
            {
                if (_DepressurizationLeakageArea5DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationLeakageArea5DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea5DisplayValue");
                }
            }
        }

        /// <summary>
        /// The pressurization leakage areas mirror the depressurization set, one per reading, with
        /// the same NaN and equality filter.
        /// </summary>
        private double _PressurizationLeakageArea1DisplayValue;
        public double PressurizationLeakageArea1DisplayValue
        {
            get { return _PressurizationLeakageArea1DisplayValue; }
            set
            {
                if (_PressurizationLeakageArea1DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationLeakageArea1DisplayValue = value;
                    NotifyPropertyChanged("PressurizationLeakageArea1DisplayValue");
                }
            }
        }
        private double _PressurizationLeakageArea2DisplayValue;
        public double PressurizationLeakageArea2DisplayValue
        {
            get { return _PressurizationLeakageArea2DisplayValue; }
            set
            {
                if (_PressurizationLeakageArea2DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationLeakageArea2DisplayValue = value;
                    NotifyPropertyChanged("PressurizationLeakageArea2DisplayValue");
                }
            }
        }
        private double _PressurizationLeakageArea3DisplayValue;
        public double PressurizationLeakageArea3DisplayValue
        {
            get { return _PressurizationLeakageArea3DisplayValue; }
            set
            {
                if (_PressurizationLeakageArea3DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationLeakageArea3DisplayValue = value;
                    NotifyPropertyChanged("PressurizationLeakageArea3DisplayValue");
                }
            }
        }
        private double _PressurizationLeakageArea4DisplayValue;
        public double PressurizationLeakageArea4DisplayValue
        {
            get { return _PressurizationLeakageArea4DisplayValue; }
            set
            {
                if (_PressurizationLeakageArea4DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationLeakageArea4DisplayValue = value;
                    NotifyPropertyChanged("PressurizationLeakageArea4DisplayValue");
                }
            }
        }
        private double _PressurizationLeakageArea5DisplayValue;
        public double PressurizationLeakageArea5DisplayValue
        {
            get { return _PressurizationLeakageArea5DisplayValue; }
            set
            {
                if (_PressurizationLeakageArea5DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationLeakageArea5DisplayValue = value;
                    NotifyPropertyChanged("PressurizationLeakageArea5DisplayValue");
                }
            }
        }

        /// <summary>
        /// The leakage area unit names, one per display value above, notify only when the name
        /// changes.
        /// </summary>
        private string _DepressurizationLeakageArea1UomName;
        public string DepressurizationLeakageArea1UomName
        {
            get { return _DepressurizationLeakageArea1UomName; }
            set
            {
                if (_DepressurizationLeakageArea1UomName != value)
                {
                    _DepressurizationLeakageArea1UomName = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea1UomName");
                }
            }
        }
        private string _DepressurizationLeakageArea2UomName;
        public string DepressurizationLeakageArea2UomName
        {
            get { return _DepressurizationLeakageArea2UomName; }
            set
            {
                if (_DepressurizationLeakageArea2UomName != value)
                {
                    _DepressurizationLeakageArea2UomName = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea2UomName");
                }
            }
        }
        private string _DepressurizationLeakageArea3UomName;
        public string DepressurizationLeakageArea3UomName
        {
            get { return _DepressurizationLeakageArea3UomName; }
            set
            {
                if (_DepressurizationLeakageArea3UomName != value)
                {
                    _DepressurizationLeakageArea3UomName = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea3UomName");
                }
            }
        }
        private string _DepressurizationLeakageArea4UomName;
        public string DepressurizationLeakageArea4UomName
        {
            get { return _DepressurizationLeakageArea4UomName; }
            set
            {
                if (_DepressurizationLeakageArea4UomName != value)
                {
                    _DepressurizationLeakageArea4UomName = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea4UomName");
                }
            }
        }
        private string _DepressurizationLeakageArea5UomName;
        public string DepressurizationLeakageArea5UomName
        {
            get { return _DepressurizationLeakageArea5UomName; }
            set
            {
                if (_DepressurizationLeakageArea5UomName != value)
                {
                    _DepressurizationLeakageArea5UomName = value;
                    NotifyPropertyChanged("DepressurizationLeakageArea5UomName");
                }
            }
        }
        
        
        
        /// <summary>
        /// The pressurization leakage area units follow the same rule as the depressurization ones.
        /// </summary>
        private string _PressurizationLeakageArea1UomName;
        public string PressurizationLeakageArea1UomName
        {
            get { return _PressurizationLeakageArea1UomName; }
            set
            {
                if (_PressurizationLeakageArea1UomName != value)
                {
                    _PressurizationLeakageArea1UomName = value;
                    NotifyPropertyChanged("PressurizationLeakageArea1UomName");
                }
            }
        }
        private string _PressurizationLeakageArea2UomName;
        public string PressurizationLeakageArea2UomName
        {
            get { return _PressurizationLeakageArea2UomName; }
            set
            {
                if (_PressurizationLeakageArea2UomName != value)
                {
                    _PressurizationLeakageArea2UomName = value;
                    NotifyPropertyChanged("PressurizationLeakageArea2UomName");
                }
            }
        }
        private string _PressurizationLeakageArea3UomName;
        public string PressurizationLeakageArea3UomName
        {
            get { return _PressurizationLeakageArea3UomName; }
            set
            {
                if (_PressurizationLeakageArea3UomName != value)
                {
                    _PressurizationLeakageArea3UomName = value;
                    NotifyPropertyChanged("PressurizationLeakageArea3UomName");
                }
            }
        }
        private string _PressurizationLeakageArea4UomName;
        public string PressurizationLeakageArea4UomName
        {
            get { return _PressurizationLeakageArea4UomName; }
            set
            {
                if (_PressurizationLeakageArea4UomName != value)
                {
                    _PressurizationLeakageArea4UomName = value;
                    NotifyPropertyChanged("PressurizationLeakageArea4UomName");
                }
            }
        }
        private string _PressurizationLeakageArea5UomName;
        public string PressurizationLeakageArea5UomName
        {
            get { return _PressurizationLeakageArea5UomName; }
            set
            {
                if (_PressurizationLeakageArea5UomName != value)
                {
                    _PressurizationLeakageArea5UomName = value;
                    NotifyPropertyChanged("PressurizationLeakageArea5UomName");
                }
            }
        }
        
        
        
        

        /// <summary>
        /// The flow display values for each depressurization point. They are kept apart from
        /// FanTest.DepressurizationFlow1 to 5, and a set here does not reach the fan test.
        /// </summary>
        private double _DepressurizationFlow1DisplayValue;
        public double DepressurizationFlow1DisplayValue
        {
            get { return _DepressurizationFlow1DisplayValue; }
            set
            {
                if (_DepressurizationFlow1DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationFlow1DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationFlow1DisplayValue");
                }
            }
        }
        private double _DepressurizationFlow2DisplayValue;
        public double DepressurizationFlow2DisplayValue
        {
            get { return _DepressurizationFlow2DisplayValue; }
            set
            {
                if (_DepressurizationFlow2DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationFlow2DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationFlow2DisplayValue");
                }
            }
        }
        private double _DepressurizationFlow3DisplayValue;
        public double DepressurizationFlow3DisplayValue
        {
            get { return _DepressurizationFlow3DisplayValue; }
            set
            {
                if (_DepressurizationFlow3DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationFlow3DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationFlow3DisplayValue");
                }
            }
        }
        private double _DepressurizationFlow4DisplayValue;
        public double DepressurizationFlow4DisplayValue
        {
            get { return _DepressurizationFlow4DisplayValue; }
            set
            {
                if (_DepressurizationFlow4DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationFlow4DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationFlow4DisplayValue");
                }
            }
        }
        private double _DepressurizationFlow5DisplayValue;
        public double DepressurizationFlow5DisplayValue
        {
            get { return _DepressurizationFlow5DisplayValue; }
            set
            {
                if (_DepressurizationFlow5DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationFlow5DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationFlow5DisplayValue");
                }
            }
        }
        /// <summary>
        /// The pressure display values for the depressurization points, each filtered for NaN and
        /// unchanged input before its event is raised.
        /// </summary>
        private double _DepressurizationPressure1DisplayValue;
        public double DepressurizationPressure1DisplayValue
        {
            get { return _DepressurizationPressure1DisplayValue; }
            set
            {
                if (_DepressurizationPressure1DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationPressure1DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationPressure1DisplayValue");
                }
            }
        }
        private double _DepressurizationPressure2DisplayValue;
        public double DepressurizationPressure2DisplayValue
        {
            get { return _DepressurizationPressure2DisplayValue; }
            set
            {
                if (_DepressurizationPressure2DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationPressure2DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationPressure2DisplayValue");
                }
            }
        }
        private double _DepressurizationPressure3DisplayValue;
        public double DepressurizationPressure3DisplayValue
        {
            get { return _DepressurizationPressure3DisplayValue; }
            set
            {
                if (_DepressurizationPressure3DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationPressure3DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationPressure3DisplayValue");
                }
            }
        }
        private double _DepressurizationPressure4DisplayValue;
        public double DepressurizationPressure4DisplayValue
        {
            get { return _DepressurizationPressure4DisplayValue; }
            set
            {
                if (_DepressurizationPressure4DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationPressure4DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationPressure4DisplayValue");
                }
            }
        }
        private double _DepressurizationPressure5DisplayValue;
        public double DepressurizationPressure5DisplayValue
        {
            get { return _DepressurizationPressure5DisplayValue; }
            set
            {
                if (_DepressurizationPressure5DisplayValue != value && !double.IsNaN(value))
                {
                    _DepressurizationPressure5DisplayValue = value;
                    NotifyPropertyChanged("DepressurizationPressure5DisplayValue");
                }
            }
        }
        /// <summary>
        /// The numeric counterpart of the HighHazardHeight text. The two are stored independently.
        /// </summary>
        private double _HighHazardHeightDisplayValue;
        public double HighHazardHeightDisplayValue
        {
            get { return _HighHazardHeightDisplayValue; }
            set
            {
                if (_HighHazardHeightDisplayValue != value && !double.IsNaN(value))
                {
                    _HighHazardHeightDisplayValue = value;
                    NotifyPropertyChanged("HighHazardHeightDisplayValue");
                }
            }
        }
        /// <summary>
        /// The pressurization flow display values, parallel to the depressurization ones, one per
        /// reading.
        /// </summary>
        private double _PressurizationFlow1DisplayValue;
        public double PressurizationFlow1DisplayValue
        {
            get { return _PressurizationFlow1DisplayValue; }
            set
            {
                if (_PressurizationFlow1DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationFlow1DisplayValue = value;
                    NotifyPropertyChanged("PressurizationFlow1DisplayValue");
                }
            }
        }
        private double _PressurizationFlow2DisplayValue;
        public double PressurizationFlow2DisplayValue
        {
            get { return _PressurizationFlow2DisplayValue; }
            set
            {
                if (_PressurizationFlow2DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationFlow2DisplayValue = value;
                    NotifyPropertyChanged("PressurizationFlow2DisplayValue");
                }
            }
        }
        private double _PressurizationFlow3DisplayValue;
        public double PressurizationFlow3DisplayValue
        {
            get { return _PressurizationFlow3DisplayValue; }
            set
            {
                if (_PressurizationFlow3DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationFlow3DisplayValue = value;
                    NotifyPropertyChanged("PressurizationFlow3DisplayValue");
                }
            }
        }
        private double _PressurizationFlow4DisplayValue;
        public double PressurizationFlow4DisplayValue
        {
            get { return _PressurizationFlow4DisplayValue; }
            set
            {
                if (_PressurizationFlow4DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationFlow4DisplayValue = value;
                    NotifyPropertyChanged("PressurizationFlow4DisplayValue");
                }
            }
        }
        private double _PressurizationFlow5DisplayValue;
        public double PressurizationFlow5DisplayValue
        {
            get { return _PressurizationFlow5DisplayValue; }
            set
            {
                if (_PressurizationFlow5DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationFlow5DisplayValue = value;
                    NotifyPropertyChanged("PressurizationFlow5DisplayValue");
                }
            }
        }
        /// <summary>
        /// The pressurization pressure display values, one per reading.
        /// </summary>
        private double _PressurizationPressure1DisplayValue;
        public double PressurizationPressure1DisplayValue
        {
            get { return _PressurizationPressure1DisplayValue; }
            set
            {
                if (_PressurizationPressure1DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationPressure1DisplayValue = value;
                    NotifyPropertyChanged("PressurizationPressure1DisplayValue");
                }
            }
        }
        private double _PressurizationPressure2DisplayValue;
        public double PressurizationPressure2DisplayValue
        {
            get { return _PressurizationPressure2DisplayValue; }
            set
            {
                if (_PressurizationPressure2DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationPressure2DisplayValue = value;
                    NotifyPropertyChanged("PressurizationPressure2DisplayValue");
                }
            }
        }
        private double _PressurizationPressure3DisplayValue;
        public double PressurizationPressure3DisplayValue
        {
            get { return _PressurizationPressure3DisplayValue; }
            set
            {
                if (_PressurizationPressure3DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationPressure3DisplayValue = value;
                    NotifyPropertyChanged("PressurizationPressure3DisplayValue");
                }
            }
        }
        private double _PressurizationPressure4DisplayValue;
        public double PressurizationPressure4DisplayValue
        {
            get { return _PressurizationPressure4DisplayValue; }
            set
            {
                if (_PressurizationPressure4DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationPressure4DisplayValue = value;
                    NotifyPropertyChanged("PressurizationPressure4DisplayValue");
                }
            }
        }
        private double _PressurizationPressure5DisplayValue;
        public double PressurizationPressure5DisplayValue
        {
            get { return _PressurizationPressure5DisplayValue; }
            set
            {
                if (_PressurizationPressure5DisplayValue != value && !double.IsNaN(value))
                {
                    _PressurizationPressure5DisplayValue = value;
                    NotifyPropertyChanged("PressurizationPressure5DisplayValue");
                }
            }
        }
        /// <summary>
        /// The shown zone volume. Unlike VolumeSumStandardValue, it is not computed from room
        /// dimensions; it is only stored as set.
        /// </summary>
        private double _ProtectedZoneVolumeDisplayValue;
        public double ProtectedZoneVolumeDisplayValue
        {
            get { return _ProtectedZoneVolumeDisplayValue; }
            set
            {
                if ((_ProtectedZoneVolumeDisplayValue != value) && !double.IsNaN(value))
                {
                    _ProtectedZoneVolumeDisplayValue = value;
                    NotifyPropertyChanged("ProtectedZoneVolumeDisplayValue");
                }
            }
        }
        /// <summary>
        /// The inside and outside temperatures as shown, held apart from FanTest's Celsius values.
        /// </summary>
        private double _TemperatureInsideZoneDisplayValue;
        public double TemperatureInsideZoneDisplayValue
        {
            get { return _TemperatureInsideZoneDisplayValue; }
            set
            {
                if (_TemperatureInsideZoneDisplayValue != value && !double.IsNaN(value))
                {
                    _TemperatureInsideZoneDisplayValue = value;
                    NotifyPropertyChanged("TemperatureInsideZoneDisplayValue");
                }
            }
        }
        private double _TemperatureOutsideZoneDisplayValue;
        public double TemperatureOutsideZoneDisplayValue
        {
            get { return _TemperatureOutsideZoneDisplayValue; }
            set
            {
                if (_TemperatureOutsideZoneDisplayValue != value && !double.IsNaN(value))
                {
                    _TemperatureOutsideZoneDisplayValue = value;
                    NotifyPropertyChanged("TemperatureOutsideZoneDisplayValue");
                }
            }
        }
        /// <summary>
        /// The width unit names for rooms 1 to 3. Only StandardValue widths take part in the volume
        /// getters.
        /// </summary>
        private string _Width1UomName;
        public string Width1UomName
        {
            get { return _Width1UomName; }
            set
            {
                if (_Width1UomName != value)
                {
                    _Width1UomName = value;
                    NotifyPropertyChanged("Width1UomName");
                }
            }
        }
        private string _Width2UomName;
        public string Width2UomName
        {
            get { return _Width2UomName; }
            set
            {
                if (_Width2UomName != value)
                {
                    _Width2UomName = value;
                    NotifyPropertyChanged("Width2UomName");
                }
            }
        }
        private string _Width3UomName;
        public string Width3UomName
        {
            get { return _Width3UomName; }
            set
            {
                if (_Width3UomName != value)
                {
                    _Width3UomName = value;
                    NotifyPropertyChanged("Width3UomName");
                }
            }
        }
        /// <summary>
        /// The unit for VolumeSumDisplayValue. The computed VolumeSumStandardValue has no unit name
        /// of its own here.
        /// </summary>
        private string _VolumeSumUomName;
        public string VolumeSumUomName
        {
            get { return _VolumeSumUomName; }
            set
            {
                if (_VolumeSumUomName != value)
                {
                    _VolumeSumUomName = value;
                    NotifyPropertyChanged("VolumeSumUomName");
                }
            }
        }
        private string _Volume2UomName;
        public string Volume2UomName
        {
            get { return _Volume2UomName; }
            set
            {
                if (_Volume2UomName != value)
                {
                    _Volume2UomName = value;
                    NotifyPropertyChanged("Volume2UomName");
                }
            }
        }
        /// <summary>
        /// The width display values, stored as set with the usual NaN and equality filter. They do
        /// not feed the volume getters.
        /// </summary>
        private double _Width1DisplayValue;
        public double Width1DisplayValue
        {
            get { return _Width1DisplayValue; }
            set
            {
                if (_Width1DisplayValue != value && !double.IsNaN(value))
                {
                    _Width1DisplayValue = value;
                    NotifyPropertyChanged("Width1DisplayValue");
                }
            }
        }
        private double _Width2DisplayValue;
        public double Width2DisplayValue
        {
            get { return _Width2DisplayValue; }
            set
            {
                if (_Width2DisplayValue != value && !double.IsNaN(value))
                {
                    _Width2DisplayValue = value;
                    NotifyPropertyChanged("Width2DisplayValue");
                }
            }
        }
        private double _Width3DisplayValue;
        public double Width3DisplayValue
        {
            get { return _Width3DisplayValue; }
            set
            {
                if (_Width3DisplayValue != value && !double.IsNaN(value))
                {
                    _Width3DisplayValue = value;
                    NotifyPropertyChanged("Width3DisplayValue");
                }
            }
        }
        private double _VolumeSumDisplayValue;
        public double VolumeSumDisplayValue
        {
            get { return _VolumeSumDisplayValue; }
            set
            {
                if (_VolumeSumDisplayValue != value && !double.IsNaN(value))
                {
                    _VolumeSumDisplayValue = value;
                    NotifyPropertyChanged("VolumeSumDisplayValue");
                }
            }
        }
        private double _Volume2DisplayValue;
        public double Volume2DisplayValue
        {
            get { return _Volume2DisplayValue; }
            set
            {
                if (_Volume2DisplayValue != value && !double.IsNaN(value))
                {
                    _Volume2DisplayValue = value;
                    NotifyPropertyChanged("Volume2DisplayValue");
                }
            }
        }
        /// <summary>
        /// StandardValue dimensions are the numbers that the volume getters multiply. They are
        /// independent of the DisplayValue fields, and nothing in this class keeps the two in step.
        /// </summary>
        private double _Width1StandardValue;
        public double Width1StandardValue
        {
            get { return _Width1StandardValue; }
            set
            {
                if (_Width1StandardValue != value && !double.IsNaN(value))
                {
                    _Width1StandardValue = value;
                    NotifyPropertyChanged("Width1StandardValue");
                }
            }
        }
        private double _Width2StandardValue;
        public double Width2StandardValue
        {
            get { return _Width2StandardValue; }
            set
            {
                if (_Width2StandardValue != value && !double.IsNaN(value))
                {
                    _Width2StandardValue = value;
                    NotifyPropertyChanged("Width2StandardValue");
                }
            }
        }
        private double _Width3StandardValue;
        public double Width3StandardValue
        {
            get { return _Width3StandardValue; }
            set
            {
                if (_Width3StandardValue != value && !double.IsNaN(value))
                {
                    _Width3StandardValue = value;
                    NotifyPropertyChanged("Width3StandardValue");
                }
            }
        }
        private double _VolumeSumStandardValue;
        /// <summary>
        /// The getter adds the three room volumes each time it is read.
        /// </summary>
        public double VolumeSumStandardValue
        {
            get 
            {
                // For example, room 1 of 2 × 3 × 4 = 24 and room 2 of 1 × 1 × 2 = 2, with room 3
                // all zero, give 26. Any zero dimension makes that room's volume 0.
                return Volume1StandardValue + Volume2StandardValue + Volume3StandardValue;
            }
            set
            {
                _VolumeSumStandardValue = value;
                NotifyPropertyChanged("VolumeSumStandardValue");
            }
        }
        private double _Volume2StandardValue;
        /// <summary>
        /// Read-only and computed as length × width × height of room 2. It raises no notification
        /// of its own, so a listener showing it must read it again after Length2StandardValue,
        /// Width2StandardValue or Height2StandardValue changes.
        /// </summary>
        public double Volume2StandardValue
        {
            get { return Length2StandardValue * Width2StandardValue * Height2StandardValue; }
        }
        private string _Length1UomName;
        public string Length1UomName
        {
            get { return _Length1UomName; }
            set
            {
                if (_Length1UomName != value)
                {
                    _Length1UomName = value;
                    NotifyPropertyChanged("Length1UomName");
                }
            }
        }
        private string _Length2UomName;
        public string Length2UomName
        {
            get { return _Length2UomName; }
            set
            {
                if (_Length2UomName != value)
                {
                    _Length2UomName = value;
                    NotifyPropertyChanged("Length2UomName");
                }
            }
        }
        private string _Length3UomName;
        public string Length3UomName
        {
            get { return _Length3UomName; }
            set
            {
                if (_Length3UomName != value)
                {
                    _Length3UomName = value;
                    NotifyPropertyChanged("Length3UomName");
                }
            }
        }
        /// <summary>
        /// Length 4 and height 4 appear only as a unit, a display value and a standard value. None
        /// of the volume getters here use them.
        /// </summary>
        private string _Length4UomName;
        public string Length4UomName
        {
            get { return _Length4UomName; }
            set
            {
                if (_Length4UomName != value)
                {
                    _Length4UomName = value;
                    NotifyPropertyChanged("Length4UomName");
                }
            }
        }
        private string _Volume3UomName;
        public string Volume3UomName
        {
            get { return _Volume3UomName; }
            set
            {
                if (_Volume3UomName != value)
                {
                    _Volume3UomName = value;
                    NotifyPropertyChanged("Volume3UomName");
                }
            }
        }
        private double _Length1DisplayValue;
        public double Length1DisplayValue
        {
            get { return _Length1DisplayValue; }
            set
            {
                if (_Length1DisplayValue != value && !double.IsNaN(value))
                {
                    _Length1DisplayValue = value;
                    NotifyPropertyChanged("Length1DisplayValue");
                }
            }
        }
        private double _Length2DisplayValue;
        public double Length2DisplayValue
        {
            get { return _Length2DisplayValue; }
            set
            {
                if (_Length2DisplayValue != value && !double.IsNaN(value))
                {
                    _Length2DisplayValue = value;
                    NotifyPropertyChanged("Length2DisplayValue");
                }
            }
        }
        private double _Length3DisplayValue;
        public double Length3DisplayValue
        {
            get { return _Length3DisplayValue; }
            set
            {
                if (_Length3DisplayValue != value && !double.IsNaN(value))
                {
                    _Length3DisplayValue = value;
                    NotifyPropertyChanged("Length3DisplayValue");
                }
            }
        }
        private double _Length4DisplayValue;
        public double Length4DisplayValue
        {
            get { return _Length4DisplayValue; }
            set
            {
                if (_Length4DisplayValue != value && !double.IsNaN(value))
                {
                    _Length4DisplayValue = value;
                    NotifyPropertyChanged("Length4DisplayValue");
                }
            }
        }
        /// <summary>
        /// The volume display values are stored as set, not derived from the standard volumes or
        /// from the unit names.
        /// </summary>
        private double _Volume3DisplayValue;
        public double Volume3DisplayValue
        {
            get { return _Volume3DisplayValue; }
            set
            {
                if (_Volume3DisplayValue != value && !double.IsNaN(value))
                {
                    _Volume3DisplayValue = value;
                    NotifyPropertyChanged("Volume3DisplayValue");
                }
            }
        }
        /// <summary>
        /// Raises only "Length1StandardValue". Volume1StandardValue and VolumeSumStandardValue
        /// depend on it but are not announced.
        /// </summary>
        private double _Length1StandardValue;
        public double Length1StandardValue
        {
            get { return _Length1StandardValue; }
            set
            {
                if (_Length1StandardValue != value && !double.IsNaN(value))
                {
                    _Length1StandardValue = value;
                    NotifyPropertyChanged("Length1StandardValue");
                }
            }
        }
        private double _Length2StandardValue;
        public double Length2StandardValue
        {
            get { return _Length2StandardValue; }
            set
            {
                if (_Length2StandardValue != value && !double.IsNaN(value))
                {
                    _Length2StandardValue = value;
                    NotifyPropertyChanged("Length2StandardValue");
                }
            }
        }
        private double _Length3StandardValue;
        public double Length3StandardValue
        {
            get { return _Length3StandardValue; }
            set
            {
                if (_Length3StandardValue != value && !double.IsNaN(value))
                {
                    _Length3StandardValue = value;
                    NotifyPropertyChanged("Length3StandardValue");
                }
            }
        }
        private double _Length4StandardValue;
        public double Length4StandardValue
        {
            get { return _Length4StandardValue; }
            set
            {
                if (_Length4StandardValue != value && !double.IsNaN(value))
                {
                    _Length4StandardValue = value;
                    NotifyPropertyChanged("Length4StandardValue");
                }
            }
        }
        private double _Volume3StandardValue;
        /// <summary>
        /// Read-only: height × width × length of room 3. For example, 3 × 2 × 5 = 30. It feeds
        /// VolumeSumStandardValue.
        /// </summary>
        public double Volume3StandardValue
        {
            get { return Height3StandardValue * Width3StandardValue * Length3StandardValue; }
        }
        /// <summary>
        /// The height unit names for rooms 1 to 4, paired with the height display values below.
        /// </summary>
        private string _Height1UomName;
        public string Height1UomName
        {
            get { return _Height1UomName; }
            set
            {
                if (_Height1UomName != value)
                {
                    _Height1UomName = value;
                    NotifyPropertyChanged("Height1UomName");
                }
            }
        }
        private string _Height2UomName;
        public string Height2UomName
        {
            get { return _Height2UomName; }
            set
            {
                if (_Height2UomName != value)
                {
                    _Height2UomName = value;
                    NotifyPropertyChanged("Height2UomName");
                }
            }
        }
        private string _Height3UomName;
        public string Height3UomName
        {
            get { return _Height3UomName; }
            set
            {
                if (_Height3UomName != value)
                {
                    _Height3UomName = value;
                    NotifyPropertyChanged("Height3UomName");
                }
            }
        }
        private string _Height4UomName;
        public string Height4UomName
        {
            get { return _Height4UomName; }
            set
            {
                if (_Height4UomName != value)
                {
                    _Height4UomName = value;
                    NotifyPropertyChanged("Height4UomName");
                }
            }
        }
        private string _Volume1UomName;
        public string Volume1UomName
        {
            get { return _Volume1UomName; }
            set
            {
                if (_Volume1UomName != value)
                {
                    _Volume1UomName = value;
                    NotifyPropertyChanged("Volume1UomName");
                }
            }
        }
        /// <summary>
        /// The height display values as shown. They do not enter any volume getter.
        /// </summary>
        private double _Height1DisplayValue;
        public double Height1DisplayValue
        {
            get { return _Height1DisplayValue; }
            set
            {
                if (_Height1DisplayValue != value && !double.IsNaN(value))
                {
                    _Height1DisplayValue = value;
                    NotifyPropertyChanged("Height1DisplayValue");
                }
            }
        }
        private double _Height2DisplayValue;
        public double Height2DisplayValue
        {
            get { return _Height2DisplayValue; }
            set
            {
                if (_Height2DisplayValue != value && !double.IsNaN(value))
                {
                    _Height2DisplayValue = value;
                    NotifyPropertyChanged("Height2DisplayValue");
                }
            }
        }
        private double _Height3DisplayValue;
        public double Height3DisplayValue
        {
            get { return _Height3DisplayValue; }
            set
            {
                if (_Height3DisplayValue != value && !double.IsNaN(value))
                {
                    _Height3DisplayValue = value;
                    NotifyPropertyChanged("Height3DisplayValue");
                }
            }
        }
        private double _Height4DisplayValue;
        public double Height4DisplayValue
        {
            get { return _Height4DisplayValue; }
            set
            {
                if (_Height4DisplayValue != value && !double.IsNaN(value))
                {
                    _Height4DisplayValue = value;
                    NotifyPropertyChanged("Height4DisplayValue");
                }
            }
        }
        private double _Volume1DisplayValue;
        public double Volume1DisplayValue
        {
            get { return _Volume1DisplayValue; }
            set
            {
                if (_Volume1DisplayValue != value && !double.IsNaN(value))
                {
                    _Volume1DisplayValue = value;
                    NotifyPropertyChanged("Volume1DisplayValue");
                }
            }
        }
        /// <summary>
        /// Room heights in standard units. Changing one raises only its own name, not the volume
        /// that depends on it.
        /// </summary>
        private double _Height1StandardValue;
        public double Height1StandardValue
        {
            get { return _Height1StandardValue; }
            set
            {
                if (_Height1StandardValue != value && !double.IsNaN(value))
                {
                    _Height1StandardValue = value;
                    NotifyPropertyChanged("Height1StandardValue");
                }
            }
        }
        private double _Height2StandardValue;
        public double Height2StandardValue
        {
            get { return _Height2StandardValue; }
            set
            {
                if (_Height2StandardValue != value && !double.IsNaN(value))
                {
                    _Height2StandardValue = value;
                    NotifyPropertyChanged("Height2StandardValue");
                }
            }
        }
        private double _Height3StandardValue;
        public double Height3StandardValue
        {
            get { return _Height3StandardValue; }
            set
            {
                if (_Height3StandardValue != value && !double.IsNaN(value))
                {
                    _Height3StandardValue = value;
                    NotifyPropertyChanged("Height3StandardValue");
                }
            }
        }
        private double _Height4StandardValue;
        public double Height4StandardValue
        {
            get { return _Height4StandardValue; }
            set
            {
                if (_Height4StandardValue != value && !double.IsNaN(value))
                {
                    _Height4StandardValue = value;
                    NotifyPropertyChanged("Height4StandardValue");
                }
            }
        }
        private double _Volume1StandardValue;
        public double Volume1StandardValue
        {
            // Computed each time as height × length × width of room 1. For example, 2.5 × 4 × 3 =
            // 30.
            get
            {
                return Height1StandardValue * Length1StandardValue * Width1StandardValue;
            }
            set
            {
                if (_Volume1StandardValue != value && !double.IsNaN(value))
                {
                    _Volume1StandardValue = value;
                    NotifyPropertyChanged("Volume1StandardValue");
                }
            }
        }
        private double _HoldTimeDisplayValue;
        /// <summary>
        /// Like the other display values, it drops NaN and repeated input, so a repeated set raises
        /// no event.
        /// </summary>
        public double HoldTimeDisplayValue
        {
            get { return _HoldTimeDisplayValue; }
            set
            {
                if ((_HoldTimeDisplayValue != value) && !double.IsNaN(value))
                {
                    _HoldTimeDisplayValue = value;
                    NotifyPropertyChanged("HoldTimeDisplayValue");
                }
            }
        }
        private string _AhjName;
        /// <summary>
        /// AhjName and the other Ahj and OA contact setters store and notify on every write, with
        /// no equality, null or format check.
        /// </summary>
        public string AhjName
        {
            get { return _AhjName; }
            set { _AhjName = value; NotifyPropertyChanged("AhjName"); }
        }
        private string _AhjTitle;
        public string AhjTitle
        {
            get { return _AhjTitle; }
            set { _AhjTitle = value; NotifyPropertyChanged("AhjTitle"); }
        }
        private string _AhjCompany;
        public string AhjCompany
        {
            get { return _AhjCompany; }
            set { _AhjCompany = value; NotifyPropertyChanged("AhjCompany"); }
        }
        private string _AhjAddress;
        public string AhjAddress
        {
            get { return _AhjAddress; }
            set { _AhjAddress = value; NotifyPropertyChanged("AhjAddress"); }
        }
        private string _AhjPhone;
        public string AhjPhone
        {
            get { return _AhjPhone; }
            set { _AhjPhone = value; NotifyPropertyChanged("AhjPhone"); }
        }
        private string _AhjFax;
        public string AhjFax
        {
            get { return _AhjFax; }
            set { _AhjFax = value; NotifyPropertyChanged("AhjFax"); }
        }
        private string _AhjEmail;
        public string AhjEmail
        {
            get { return _AhjEmail; }
            set { _AhjEmail = value; NotifyPropertyChanged("AhjEmail"); }
        }
        /// <summary>
        /// Four OA slots each hold a name, title and company, all free text, each raising its own
        /// property name.
        /// </summary>
        private string _OA1Name;
        public string OA1Name
        {
            get { return _OA1Name; }
            set { _OA1Name = value; NotifyPropertyChanged("OA1Name"); }
        }
        private string _OA1Title;
        public string OA1Title
        {
            get { return _OA1Title; }
            set { _OA1Title = value; NotifyPropertyChanged("OA1Title"); }
        }
        private string _OA1Company;
        public string OA1Company
        {
            get { return _OA1Company; }
            set { _OA1Company = value; NotifyPropertyChanged("OA1Company"); }
        }
        private string _OA2Name;

        public string OA2Name
        {
            get { return _OA2Name; }
            set { _OA2Name = value; NotifyPropertyChanged("OA2Name"); }
        }
        private string _OA2Title;
        public string OA2Title
        {
            get { return _OA2Title; }
            set { _OA2Title = value; NotifyPropertyChanged("OA2Title"); }
        }
        private string _OA2Company;
        public string OA2Company
        {
            get { return _OA2Company; }
            set { _OA2Company = value; NotifyPropertyChanged("OA2Company"); }
        }
        private string _OA3Name;
        public string OA3Name
        {
            get { return _OA3Name; }
            set { _OA3Name = value; NotifyPropertyChanged("OA3Name"); }
        }
        private string _OA3Title;
        public string OA3Title
        {
            get { return _OA3Title; }
            set { _OA3Title = value; NotifyPropertyChanged("OA3Title"); }
        }
        /// <summary>
        /// The property and its notification both use the name OA3Copmany, so a binding for slot
        /// 3's company must use that exact spelling.
        /// </summary>
        private string _OA3Copmany;
        public string OA3Copmany
        {
            get { return _OA3Copmany; }
            set { _OA3Copmany = value; NotifyPropertyChanged("OA3Copmany"); }
        }
        private string _OA4Name;
        public string OA4Name
        {
            get { return _OA4Name; }
            set { _OA4Name = value; NotifyPropertyChanged("OA4Name"); }
        }
        private string _OA4Title;
        public string OA4Title
        {
            get { return _OA4Title; }
            set { _OA4Title = value; NotifyPropertyChanged("OA4Title"); }
        }
        private string _OA4Company;
        public string OA4Company
        {
            get { return _OA4Company; }
            set { _OA4Company = value; NotifyPropertyChanged("OA4Company"); }

        }
        /// <summary>
        /// Builds the window title anew on each read. For example, path "job.fst" with unsaved
        /// changes gives "Enclosure Integrity Test - job.fst*". With an empty or null path only
        /// "Enclosure Integrity Test" is returned, and the asterisk is left off even when changes
        /// are pending.
        /// </summary>
        public string FormTitleText
        {
            get
            {
                string formtitletext = "Enclosure Integrity Test";
                if (!string.IsNullOrEmpty(FileNameWithPath))
                {
                    formtitletext += " - " + FileNameWithPath;
                    // The asterisk depends only on HasUnsavedChanges, which this class clears in
                    // Save but never sets.
                    if (HasUnsavedChanges)
                    {
                        formtitletext += "*";
                    }
                }
                return formtitletext;
            }
        }
        /// <summary>
        /// Marked NonSerialized, so the graph points are not saved with the file and are null after
        /// loading until something sets them again. GraphDataPoints, by contrast, is saved.
        /// </summary>
        [field: NonSerialized()]
        private List<GraphPoint> _DataPoints;
        /// <summary>
        /// The Points on the graph used for analyzing the results of the FST.
        /// </summary>
        public List<GraphPoint> DataPoints
        {
            get { return _DataPoints; }
            set
            {
                _DataPoints = value;
            }
        }

        /// <summary>
        /// Saved with the file, so LeakageSurveyResult must be serializable whenever the list is
        /// not null. A null list is saved as null.
        /// </summary>
        private List<LeakageSurveyResult> _LeakSurveyResultList;
        public List<LeakageSurveyResult> LeakSurveyResultList
        {
            get { return _LeakSurveyResultList; }
            set
            {
                _LeakSurveyResultList = value;
            }
        }

        /// <summary>
        /// A plain flag with no notification. It is saved with the file like the other fields.
        /// </summary>
        private bool _PrintLeakageSurvey;
        public bool PrintLeakageSurvey
        {
            get { return _PrintLeakageSurvey; }
            set { _PrintLeakageSurvey = value; }
        }
        /// <summary>
        /// The pretest and report fields from here on are plain get and set, with no
        /// PropertyChanged, so a view showing them is not told of changes made in code.
        /// </summary>
        private string _PretestComments;
        /// <summary>
        /// Extra comments written by the user that apply to this pretest.
        /// </summary>
        public string PretestComments
        {
            get { return _PretestComments; }
            set { _PretestComments = value; }
        }
        /// <summary>
        /// The pretest checks default to false on a new file and are saved as they stand.
        /// </summary>
        private bool _IsTanksDisconnected;
        /// <summary>
        /// Pretest: Are the tanks disconnected?
        /// </summary>
        public bool IsTanksDisconnected
        {
            get { return _IsTanksDisconnected; }
            set { _IsTanksDisconnected = value; }
        }
        private bool _IsFreeReturnAirFlowPath;
        /// <summary>
        /// Pretest: Does the enclosure have a free return air flow path?
        /// </summary>
        public bool IsFreeReturnAirFlowPath
        {
            get { return _IsFreeReturnAirFlowPath; }
            set { _IsFreeReturnAirFlowPath = value; }
        }
        private bool _IsAcOff;
        /// <summary>
        /// Pretest: Is the AC off?
        /// </summary>
        public bool IsAcOff
        {
            get { return _IsAcOff; }
            set { _IsAcOff = value; }
        }
        private bool _IsPanelDischargeMode;
        /// <summary>
        /// Pretest: Is the Panel in discharge mode?
        /// </summary>
        public bool IsPanelDischargeMode
        {
            get { return _IsPanelDischargeMode; }
            set { _IsPanelDischargeMode = value; }
        }
        private bool _IsDampersActive;
        /// <summary>
        /// Pretest: Are the dampers active?
        /// </summary>
        public bool IsDampersActive
        {
            get { return _IsDampersActive; }
            set { _IsDampersActive = value; }
        }
        private bool _IsOutsidePressureTubeConnected;
        /// <summary>
        /// Pretest: Is the outside pressure tube connected?
        /// </summary>
        public bool IsOutsidePressureTubeConnected
        {
            get { return _IsOutsidePressureTubeConnected; }
            set { _IsOutsidePressureTubeConnected = value; }

        }
        /// <summary>
        /// Free text kept with the file, set and read without any change event.
        /// </summary>
        private string _TechnicalJudgement;
        /// <summary>
        /// Technical Judgement block of data added by user in the Report tab.
        /// </summary>
        public string TechnicalJudgement
        {
            get { return _TechnicalJudgement; }
            set { _TechnicalJudgement = value; }
        }
        private string _InstalledAgentUomName;
        /// <summary>
        /// Unlike most unit names, this one notifies on every set, even when the name is unchanged.
        /// </summary>
        public string InstalledAgentUomName
        {
            get
            {
                return _InstalledAgentUomName;
            }
            set
            {
                _InstalledAgentUomName = value;
                NotifyPropertyChanged("InstalledAgentUomName");
            }
        }
        private double _InstalledAgentAmountValue;
        /// <summary>
        /// Accepts NaN and repeated values, unlike the DisplayValue setters, and always raises its
        /// notification. It is separate from FanTest.InstalledConcentrationAmount, which
        /// TestStandardID copies between tests; nothing here links the two.
        /// </summary>
        public double InstalledAgentAmountValue
        {
            get
            {
                return _InstalledAgentAmountValue;
            }
            set
            {
                _InstalledAgentAmountValue = value;
                NotifyPropertyChanged("InstalledAgentAmountValue");
            }
        }
        /// <summary>
        /// Read from the running assembly on each call, with no backing field, so it is never
        /// written into the file. A loaded file therefore reports the version of the program that
        /// opened it.
        /// </summary>
        public string Version
        {
            get
            {
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return currentVersion.ToString();
            }
        }
        /// <summary>
        /// The unit for MaximumAllowableLeakageAreaDisplayValue, announced only when it changes.
        /// </summary>
        private string _MaximumAllowableLeakageAreaUomName;
        public string MaximumAllowableLeakageAreaUomName
        {
            get { return _MaximumAllowableLeakageAreaUomName; }
            set
            {
                if (_MaximumAllowableLeakageAreaUomName != value)
                {
                    _MaximumAllowableLeakageAreaUomName = value;
                    NotifyPropertyChanged("MaximumAllowableLeakageAreaUomName");
                }
            }
        }
        private double _MaximumAllowableLeakageAreaDisplayValue;
        /// <summary>
        /// It is stored as set, with NaN and unchanged input ignored. This class does not compute
        /// an allowed area from the other values.
        /// </summary>
        public double MaximumAllowableLeakageAreaDisplayValue
        {
            get
            {
                return _MaximumAllowableLeakageAreaDisplayValue;
            }
            set
            {
                if (_MaximumAllowableLeakageAreaDisplayValue != value && !double.IsNaN(value))
                {
                    _MaximumAllowableLeakageAreaDisplayValue = value;
                    NotifyPropertyChanged("MaximumAllowableLeakageAreaDisplayValue");
                }
            }
        }
        private string _EquivalentLeakageAreaUomName;
        /// <summary>
        /// The unit for EquivalentLeakageAreaDisplayValue, with the same string equality check as
        /// the other unit names.
        /// </summary>
        public string EquivalentLeakageAreaUomName
        {
            get { return _EquivalentLeakageAreaUomName; }
            set
            {
                if (_EquivalentLeakageAreaUomName != value)
                {
                    _EquivalentLeakageAreaUomName = value;
                    NotifyPropertyChanged("EquivalentLeakageAreaUomName");
                }
            }
        }
        private double _EquivalentLeakageAreaDisplayValue;
        /// <summary>
        /// Like the other display values, it ignores NaN and unchanged input. It is kept as set and
        /// not worked out from the leakage readings here.
        /// </summary>
        public double EquivalentLeakageAreaDisplayValue
        {
            get
            {
                return _EquivalentLeakageAreaDisplayValue;
            }
            set
            {
                if (_EquivalentLeakageAreaDisplayValue != value && !double.IsNaN(value))
                {
                    _EquivalentLeakageAreaDisplayValue = value;
                    NotifyPropertyChanged("EquivalentLeakageAreaDisplayValue");
                }
            }
        }
    }
}
