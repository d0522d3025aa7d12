/*
 * Combines a numeric text box and a unit label into one bindable field that stores a quantity in a
 * standard unit and shows it in a unit chosen from the program's unit tables. StandardValue holds
 * the stored figure, and StandardizeDisplayValue derives the shown figure from it through the
 * current unit row's conversion factor or the Fahrenheit formula, while the key-up handler runs
 * the reverse conversion as the user types. Unit rows come from ProgramData.FstDatabase:
 * InitializeUomCategory finds the category row named after UnitOfMeasureCategory, and SetUom
 * resolves a unit by name or takes the category's first by sequence number. NextUom and
 * PreviousUOM step through the category with wrap-around, driven by the Up and Down keys or a
 * click on the label. These methods share the category and unit row fields, so the category must
 * be set before SetUom runs, and changes are reported through PropertyChanged and
 * StandardValueChanged for data binding.
 */
using NorraDex.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NorraDex.Controls
{
    [ComplexBindingProperties("", ""), DefaultBindingProperty("StandardValue"), DefaultEvent("StandardValueChanged")]
    public partial class NumericTextBoxWithUOM : UserControl, INotifyPropertyChanged
    {

        // ReadOnly property
        private bool _ReadOnly;
        /// <summary>
        /// Reads and writes the inner text box's flag directly; nothing here checks it, so unit
        /// cycling by key or label click goes on regardless.
        /// </summary>
        [Bindable(true)]
        public bool ReadOnly
        {
            get { return numericTextBox1.ReadOnly; }
            set { numericTextBox1.ReadOnly = value; }
        }

        // StandardValue property
        private double _StandardValue;
        [Bindable(true)]
        public double StandardValue
        {
            get
            {
                return _StandardValue;
            }

            set
            {   
                // Raises change notifications only when the value actually differs, but also
                // refreshes the display on a repeated assignment, so it shows text for the current
                // unit. While the user is typing, the text is left as typed until the box is left.
                if (_StandardValue != value)
                {
                    _StandardValue = value;
                    OnStandardValueChanged();
                }
                if (!numericTextBox1.ContainsFocus)
                {
                    StandardizeDisplayValue();
                }
            }
        }

        /// <summary>
        /// Occurs when StandardValue changes. Data binding carries the new value to its source
        /// through this event.
        /// </summary>
        public event EventHandler StandardValueChanged;

        /// <summary>
        /// Raises StandardValue, then StandardValueChanged, then DisplayedValue before the figure
        /// is recomputed, so a DisplayedValue listener still reads the old converted value. When
        /// the setter calls this without focus in the box, the text is refreshed here and again by
        /// the setter, and only the setter's pass raises UomName.
        /// </summary>
        private void OnStandardValueChanged()
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("StandardValue"));
            }
            if (StandardValueChanged != null)
            {
                StandardValueChanged(this, EventArgs.Empty);
            }
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("DisplayedValue"));
            }

            if (!numericTextBox1.ContainsFocus)
            {
                StandardizeDisplayValue(false);
            }
        }



        // DisplayedValue property (converted unit of measure)
        [Bindable(true)]
        public double DisplayedValue
        {
            // Returns the figure last computed for the current unit, either by
            // StandardizeDisplayValue or by the key-up handler while typing; nothing is recomputed
            // on read.
            get
            {
                return ConvertedValue;
            }

            set
            {

            }

        }
        private double _ConvertedValue;
        public double ConvertedValue
        {
            get
            {
                return _ConvertedValue;
            }
            // Stores the figure only: the text, StandardValue and notifications stay as they are,
            // and the next StandardizeDisplayValue overwrites it.
            set
            {
                _ConvertedValue = value;
            }
        }
        private string _UomName;

        [Bindable(true)]
        public string UomName
        {
            // Reports the resolved unit row's name rather than the stored name, so it reads empty
            // until SetUom finds a row, and a name that matched no row also reads back as empty.
            get
            {
                if (_UnitOfMeasure == null)
                {
                    return "";
                }
                return _UnitOfMeasure.Name;
            }

            // Null is ignored. Any other name, the empty string included, is stored and resolved
            // at once, and an empty name picks the category's lowest-sequence unit.
            set
            {
                if (value != null)
                {
                    _UomName = value;
                    SetUom();
                }


            }

        }


        // unit of measure category
        private UomEnum _UnitOfMeasureCategory;
        public UomEnum UnitOfMeasureCategory
        {
            get
            {
                return _UnitOfMeasureCategory;
            }

            // Only clears the initialized flag, so the next InitializeUomCategory, run by SetUom,
            // looks the category row up again; the current unit row is kept until SetUom runs.
            set
            {
                _UomCategoryInitialized = false;

                _UnitOfMeasureCategory = value;

            }
        }

        private bool _UomCategoryInitialized;
        public bool UomCategoryInitialized
        {
            get { return _UomCategoryInitialized; }
        }
        /// <summary>
        /// Looks the category row up once, matching its name to the enum member's name, for example
        /// UomEnum.Length to a row named Length. Without a loaded database the flag stays false and
        /// a later call retries; a name with no match leaves the row null yet marks the category
        /// initialized.
        /// </summary>
        public void InitializeUomCategory()
        {
            if (this.DesignMode)
            {
                return;
            }
            if (ProgramData.FstDatabase != null)
            {
                if (!_UomCategoryInitialized)
                {
                    _UomCategory = ProgramData.FstDatabase.UnitOfMeasureCategory.Where((a) => a.Name == this.UnitOfMeasureCategory.ToString()).FirstOrDefault();
                    _UomCategoryInitialized = true;
                }
            }
        }
        /// <summary>
        /// Copied from preferences; only the label click checks it, so the Up and Down keys still
        /// change the unit.
        /// </summary>
        private bool _LockUOM;

        public NumericTextBoxWithUOM()
        {
            InitializeComponent();
            // Clears the label text set in the designer so no unit shows until a unit row is
            // resolved.
            lblUom.Text = "";
        }

        private NorraDexDS.UnitOfMeasureCategoryRow _UomCategory;
        private NorraDexDS.UnitOfMeasureRow _UnitOfMeasure;


        /// <summary>
        /// Expects ProgramData.FstDatabase to be loaded outside design mode, as the unit table is
        /// read from it directly.
        /// </summary>
        public void SetUom()
        {


            if (this.DesignMode)
            {
                return;
            }

            InitializeUomCategory();

            // Kept so that UomName is raised only when the resolved unit's name differs from this
            // one.
            string PreviousUom = "";
            if (_UnitOfMeasure != null)
            {
                PreviousUom = _UnitOfMeasure.Name;

            }

            // get the UOM row
            if (_UomName == "" | _UomName == null)
            {
                // With no name, the category's unit with the lowest sequence number is taken; the
                // named lookup below searches every category and takes the first match.
                _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure.Where((a) => a.UnitOfMeasureCategoryRow == _UomCategory).OrderBy((a) => a.SequenceNumber).FirstOrDefault();
            }
            else
            {
                _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure.Where((a) => a.Name == _UomName).FirstOrDefault();
            }

            // With no row, StandardizeDisplayValue returns at once, so the text and label keep
            // what they showed.
            if (_UnitOfMeasure == null)
            {
                StandardizeDisplayValue();
            }
            else
            {
                StandardizeDisplayValue(_UnitOfMeasure.Name != PreviousUom);
            }
        }

        /// <summary>
        /// Takes the default unit name for this control's category from the preferences; a category
        /// with no case here keeps its current name. The lock flag is copied whenever preferences
        /// are given, even in design mode or without a database.
        /// </summary>
        public void SetUom(ProgramPreferences prefs)
        {
            if (!this.DesignMode & ProgramData.FstDatabase != null)
            {
                InitializeUomCategory();
                if (prefs != null)
                {
                    switch (this.UnitOfMeasureCategory)
                    {
                        case UomEnum.Length:
                            _UomName = prefs.LengthDefaultUomName;
                            break;
                        case UomEnum.Volume:
                            _UomName = prefs.VolumeDefaultUomName;
                            break;
                        case UomEnum.Area:
                            _UomName = prefs.AreaDefaultUomName;
                            break;
                        case UomEnum.Time:
                            _UomName = prefs.TimeDefaultUomName;
                            break;
                        case UomEnum.Pressure:
                            _UomName = prefs.PressureDefaultUomName;
                            break;
                        case UomEnum.Flow:
                            _UomName = prefs.FlowDefaultUomname;
                            break;
                        case UomEnum.Weight:
                            _UomName = prefs.WeightDefaultUomName;
                            break;
                        case UomEnum.Temperature:
                            _UomName = prefs.TemperatureDefaultUomName;
                            break;
                    }
                }
                else
                {
                    // cycle to the current uom for this category
                    NextUom();
                    PreviousUOM();
                }
                // Resolves the unit row from the stored name and refreshes the display; NextUom
                // and PreviousUOM do not change that name.
                SetUom();
            }
            if (prefs != null)
            {
                _LockUOM = prefs.LockUOM;
            }

        }

        public NorraDexDS.UnitOfMeasureRow UnitOfMeasure
        {
            get { return _UnitOfMeasure; }
        }

        /// <summary>
        /// Moves to the category's unit with the next lower sequence number, matching rows by
        /// category name. From the lowest it wraps to the highest below 1000: with sequences 1, 2
        /// and 3, stepping back from 1 lands on 3. The wrap skips units numbered 1000 or more, and
        /// the stored name stays unchanged.
        /// </summary>
        public void PreviousUOM()
        {
            if (_UnitOfMeasure == null | _UomCategory == null)
            {
                return;
            }
            else
            {
                _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure
                    .Where((a) => a.SequenceNumber < _UnitOfMeasure.SequenceNumber & a.Category == _UomCategory.Name)
                    .OrderByDescending((a) => a.SequenceNumber).FirstOrDefault();
                if (_UnitOfMeasure == null)
                {
                    _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure
                        .Where((a) => a.SequenceNumber < 1000 & a.Category == _UomCategory.Name).OrderByDescending((a) => a.SequenceNumber).FirstOrDefault();
                }

                StandardizeDisplayValue();
                numericTextBox1.SelectAll();
            }
        }
        public void NextUom()
        {
            // Resolves a starting unit first, and stays as it is when there is no unit or
            // category row to step through.
            if (_UnitOfMeasure == null)
            {
                SetUom();
            }
            if (_UnitOfMeasure == null | _UomCategory == null)
            {
                return;
            }


            // Takes the next higher sequence number in the category; past the highest it wraps to
            // the lowest above 0, so with 1, 2 and 3, stepping on from 3 lands on 1. The stored
            // name is not changed, so a later SetUom resolves the earlier unit again.
            _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure.Where((a) => a.SequenceNumber > _UnitOfMeasure.SequenceNumber & a.Category == _UomCategory.Name)
                .OrderBy((a) => a.SequenceNumber).FirstOrDefault();
            if (_UnitOfMeasure == null)
            {
                _UnitOfMeasure = ProgramData.FstDatabase.UnitOfMeasure.Where((a) => a.SequenceNumber > 0 & a.Category == _UomCategory.Name).OrderBy((a) => a.SequenceNumber).FirstOrDefault();
            }
            StandardizeDisplayValue();
            numericTextBox1.SelectAll();
        }

        /// <summary>
        /// Fahrenheit is computed by formula, so 100 gives 100 × 1.8 + 32 = 212; every other unit
        /// divides by its conversion factor, so 3 with a factor of 0.5 gives 6. Notifications go
        /// out before the text and label are written.
        /// </summary>
        private void StandardizeDisplayValue(bool uomNameChanged = true)
        {
            // Captured first so that DisplayedValue is raised only when the figure really changes.
            Double previousConvertedValue = _ConvertedValue;

            if (_UnitOfMeasure == null)
            {
                return;
            }
            // update the displayed converted value

            if (_UnitOfMeasure.Name == "Fahrenheit")
            {
                _ConvertedValue = (_StandardValue * 1.8) + 32;
            }
            else
            {
                _ConvertedValue = _StandardValue / _UnitOfMeasure.ConversionFactor;
            }
            // ToString follows the current culture, so where the decimal separator is a comma no
            // point is found below and long text is left uncut.
            string StrVal = this._ConvertedValue.ToString();
            // Shortens long renderings to fit the box. With a decimal point within the first 8
            // characters the text is cut to 8 characters, so 3.14159265 shows as 3.141592. If the
            // point comes later, only the integer part and the point are kept. Text with no point,
            // or with an exponent, which cutting would drop, is left as is.
            if (StrVal.Length > 8 & !StrVal.Contains("E"))
            {
                if (StrVal.Contains("."))
                {
                    int pos = StrVal.IndexOf(".");
                    if (pos > 8)
                    {
                        StrVal = StrVal.Substring(0, pos + 1);
                    }
                    else
                    {
                        StrVal = StrVal.Substring(0, 8);
                    }

                }
            }



            if (this.PropertyChanged != null & uomNameChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("UomName"));
            }
            if (this.PropertyChanged != null & previousConvertedValue != _ConvertedValue)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("DisplayedValue"));
            }
            this.numericTextBox1.Text = StrVal;

            lblUom.Text = _UnitOfMeasure.DisplayLabel;






        }





        private void lblUom_Click(object sender, EventArgs e)
        {
            // A click steps forward only, and only while preferences have not locked the unit.
            if (_LockUOM == false)
            {
                NextUom();
            }
        }

        private void numericTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // Suppressing the key keeps the text box from acting on it, so the arrow only
                // changes the unit.
                e.SuppressKeyPress = true;
                NextUom();
            }
            else if (e.KeyCode == Keys.Down)
            {
                e.SuppressKeyPress = true;
                PreviousUOM();
            }

        }

        private void numericTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Digit-row key codes equal the character codes of 0 to 9, so the cast catches them;
            // number-pad codes do not, hence their range test.
            if (char.IsNumber((char)e.KeyCode) |
                e.KeyCode == Keys.Back |
                e.KeyCode == Keys.OemMinus |
                e.KeyCode == Keys.Delete |
                e.KeyCode == Keys.Decimal |
                e.KeyCode == Keys.OemPeriod |
                (e.KeyCode >= Keys.NumPad0 & e.KeyCode <= Keys.NumPad9))
            {
                string typedText = numericTextBox1.Text;
                // Without a unit row there is nothing to convert from, as in StandardizeDisplayValue.
                if (typedText.Length > 0 & _UnitOfMeasure != null)
                {
                    // Converts the typed figure back to the standard unit: Fahrenheit by (F − 32)
                    // / 1.8, so 212 gives 100; other units multiply by the factor, so 6 with 0.5
                    // gives 3.
                    _ConvertedValue = numericTextBox1.DoubleValue;

                    double typedStandardValue;
                    if (_UnitOfMeasure.Name == "Fahrenheit")
                    {
                        typedStandardValue = ((_ConvertedValue - 32) / 1.8);
                    }
                    else
                    {
                        typedStandardValue = _ConvertedValue * _UnitOfMeasure.ConversionFactor;
                    }

                    // Assigning only on a difference keeps keystrokes that leave the parsed value
                    // unchanged from raising notifications.
                    if (this.StandardValue != typedStandardValue)
                    {
                        this.StandardValue = typedStandardValue;
                        // Without focus, setting StandardValue rewrites the text box through
                        // StandardizeDisplayValue, so the caret is put back at the end to let
                        // typing continue.
                        numericTextBox1.Select(numericTextBox1.Text.Length, 0);
                    }



                }
                switch (typedText)
                {
                    case "":
                    case ".":
                    case ".0":
                    case "0.":
                    case "0.0":
                    case "-":
                    case "-.":
                    case "-0.":
                        break;
                }
            }
        }

        //
        // Summary:
        //     Occurs when a property value changes.
        public event PropertyChangedEventHandler PropertyChanged;




        /// <summary>
        /// Steps forward then back, which returns to the starting unit when the step back reverses
        /// the step forward, leaving a refreshed display, a UomName notification and the text
        /// selected; with no unit yet, NextUom resolves one first.
        /// </summary>
        internal void CycleUom()
        {
            NextUom();
            PreviousUOM();
        }

        private void numericTextBox1_Enter(object sender, EventArgs e)
        {
            // Selecting everything on entry lets the first keystroke replace the shown figure.
            numericTextBox1.SelectAll();
        }

        private void numericTextBox1_Leave(object sender, EventArgs e)
        {
            // An emptied box stores zero.
            if (numericTextBox1.Text == "")
            {
                StandardValue = 0;
            }
            // The text that was left as typed is shown in the unit's format again.
            StandardizeDisplayValue(false);
        }

        private void numericTextBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same rule as on leaving, so an emptied box stores zero whichever handler runs.
            if (numericTextBox1.Text == "")
            {
                StandardValue = 0;
            }
        }


    }


}
