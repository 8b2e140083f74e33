/*
 * Holds every calculator input as bindable properties and keeps dependent inputs in step. The
 * constructor loads the IC, diode and tolerance lists from DefaultValues.xml next to the
 * executable, adds a catch-all entry to each list, selects the defaults and fills in starting
 * voltages. Choosing an IC or diode copies its values into the editable fields, and only the
 * catch-all entry enables editing of them. Setting Vinmin, Vinmax or Vout checks again whether the
 * output lies inside the input range to flag up-down mode. NotifyPropertyChanged picks Vsat again
 * for those changes before it raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.Engine;
using System.Linq;
using System.Collections.ObjectModel;
namespace MC34063_Universal_Calculator
{
    public class InputData : INotifyPropertyChanged
    {
        #region PropertyChanged

        #region UpDown
        private bool _isUpDown;
        public bool IsUpDown
        {
            get { return _isUpDown; }
            set { _isUpDown = value; NotifyPropertyChanged("IsUpDown"); }
        }
        /// <summary>
        /// Raised through OnUpDownSwitch with true on every voltage change that leaves the output
        /// inside the input range. It is raised once with false when the output leaves that range.
        /// </summary>
        public delegate void UpDownSwitchHandler(object sender, bool isUpDown);
        public event UpDownSwitchHandler UpDownSwitch;
        /// <summary>
        /// Handlers run before IsUpDown is updated, so they still see the previous IsUpDown and
        /// should read the isUpDown argument instead.
        /// </summary>
        public void OnUpDownSwitch(bool isUpDown)
        {
            if (UpDownSwitch != null)
            {
                UpDownSwitch(this, isUpDown);
            }
        }
        #endregion

        private uint _fmax;
        public uint Fmax
        {
            get { return _fmax; }
            set { _fmax = value; NotifyPropertyChanged("Fmax"); }
        }
        /// <summary>
        /// Replacing the whole collection raises IcValues; adding or removing entries is reported
        /// by ObservableCollection itself.
        /// </summary>
        private ObservableCollection<ICValue> _icValues;
        public ObservableCollection<ICValue> IcValues
        {
            get { return _icValues; }
            set { _icValues = value; NotifyPropertyChanged("IcValues"); }
        }

        private ICValue _selectedICValue;
        public ICValue SelectedICValue
        {
            get { return _selectedICValue; }
            set
            {
                // The field is stored before notifying because NotifyPropertyChanged reads
                // SelectedICValue to pick Vsat from the new IC.
                _selectedICValue = value;
                NotifyPropertyChanged("SelectedICValue");
                string other;
                new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);

                // Only the catch-all entry, matched by its localized name, lets the user edit
                // Vref. Vsat stays editable for every IC, and this setter never enables the
                // accuracy field.
                if (value.Name == other)
                {
                    VsatEnabled = true;
                    VrefEnabled = true;
                    VrefAccuracyEnabled = false;
                }
                else
                {
                    VsatEnabled = true;
                    VrefEnabled = false;
                    VrefAccuracyEnabled = false;
                }

                // Copies every IC limit into the inputs, overwriting any values the user typed for
                // the previous IC; Vsat was already picked by NotifyPropertyChanged above.
                Fmax = value.MaxFrequency;
                Vref = value.Vref;
                VrefAccuracy = value.Accuracy;
                Tmax = value.Tmax;
                Tmin = value.Tmin;

            }
        }

        private int _Tmin;
        public int Tmin
        {
            get { return _Tmin; }
            set { _Tmin = value; NotifyPropertyChanged("Tmin"); }
        }

        private int _Tmax;
        public int Tmax
        {
            get { return _Tmax; }
            set { _Tmax = value; NotifyPropertyChanged("Tmax"); }
        }

        private double _Vref;
        public double Vref
        {
            get { return _Vref; }
            set { _Vref = value; NotifyPropertyChanged("Vref"); }
        }

        private bool _VrefEnabled;
        public bool VrefEnabled
        {
            get { return _VrefEnabled; }
            set { _VrefEnabled = value; NotifyPropertyChanged("VrefEnabled"); }
        }

        private double _VrefAccuracy;
        public double VrefAccuracy
        {
            get { return _VrefAccuracy; }
            set { _VrefAccuracy = value; NotifyPropertyChanged("VrefAccuracy"); }
        }

        private bool _VrefAccuracyEnabled;
        public bool VrefAccuracyEnabled
        {
            get { return _VrefAccuracyEnabled; }
            set { _VrefAccuracyEnabled = value; NotifyPropertyChanged("VrefAccuracyEnabled"); }
        }

        private double _Vinmin;
        public double Vinmin
        {
            get { return _Vinmin; }
            set
            {
                _Vinmin = value;

                // Up-down mode means the output lies strictly between the input limits. Vinmin 5,
                // Vinmax 15 and Vout 12 give 12 < 15 and 12 > 5, so the mode is flagged; Vout of
                // exactly 5 or 15 is not. The false branch runs only when the flag was set, so
                // leaving the range raises a single false event.
                if (Vout < Vinmax  && Vout > Vinmin)
                {
                    OnUpDownSwitch(true);
                    IsUpDown = true;
                }
                else if (_isUpDown)
                {
                    OnUpDownSwitch(false);
                    IsUpDown = false;
                }

                NotifyPropertyChanged("Vinmin");
            }
        }

        private double _Vinmax;
        public double Vinmax
        {
            get { return _Vinmax; }
            set
            {
                _Vinmax = value;

                if (Vout < Vinmax  && Vout > Vinmin)
                {
                    OnUpDownSwitch(true);
                    IsUpDown = true;
                }
                else if (_isUpDown)
                {
                    OnUpDownSwitch(false);
                    IsUpDown = false;
                }

                NotifyPropertyChanged("Vinmax");
            }
        }

        private double _Vout;
        public double Vout
        {
            get { return _Vout; }
            set
            {
                _Vout = value;

                // This is the same test, made with the new Vout: Vout 20 with limits 5 and 15
                // fails 20 < 15 and clears a set flag.
                if (Vout < Vinmax  && Vout > Vinmin)
                {
                    OnUpDownSwitch(true);
                    IsUpDown = true;
                }
                else if (_isUpDown)
                {
                    OnUpDownSwitch(false);
                    IsUpDown = false;
                }

                NotifyPropertyChanged("Vout");
            }
        }

        private uint _frequency;
        public uint Frequency
        {
            get { return _frequency; }
            set { _frequency = value; NotifyPropertyChanged("Frequency"); }
        }

        private double _Ioutmax;
        public double Ioutmax
        {
            get { return _Ioutmax; }
            set { _Ioutmax = value; NotifyPropertyChanged("Ioutmax"); }
        }

        private double _Vripplepp;
        public double Vripplepp
        {
            get { return _Vripplepp; }
            set { _Vripplepp = value; NotifyPropertyChanged("Vripplepp"); }
        }

        private bool _VsatEnabled;
        public bool VsatEnabled
        {
            get { return _VsatEnabled; }
            set { _VsatEnabled = value; NotifyPropertyChanged("VsatEnabled"); }
        }

        private double _Vsat;
        public double Vsat
        {
            get { return _Vsat; }
            set { _Vsat = value; NotifyPropertyChanged("Vsat"); }
        }

        private double _Vsat2;
        public double Vsat2
        {
            get { return _Vsat2; }
            set { _Vsat2 = value; NotifyPropertyChanged("Vsat2"); }
        }

        private ObservableCollection<DiodeValue> _diodeValues;
        public ObservableCollection<DiodeValue> DiodeValues
        {
            get { return _diodeValues; }
            set { _diodeValues = value; NotifyPropertyChanged("DiodeValues"); }
        }

        private DiodeValue _selectedDiodeValue;
        public DiodeValue SelectedDiodeValue
        {
            get { return _selectedDiodeValue; }
            set
            {
                string other;
                new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);

                _selectedDiodeValue = value;

                NotifyPropertyChanged("SelectedDiodeValue");

                // Only the catch-all diode lets the user edit the forward voltage; the Vf of any
                // other diode is copied and locked.
                if (value.Name == other)
                {
                    DiodeVfEnabled = true;
                }
                else
                {
                    DiodeVfEnabled = false;
                }

                // The copy runs on every selection, so a Vf typed for the catch-all entry is
                // replaced by that entry's stored Vf (0.4 as created in the constructor) when it
                // is chosen again.
                DiodeVf = value.Vf;
            }
        }

        private DiodeValue _selectedDiode2Value;
        public DiodeValue SelectedDiode2Value
        {
            get { return _selectedDiode2Value; }
            set
            {
                string other;
                new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);

                _selectedDiode2Value = value;

                NotifyPropertyChanged("SelectedDiode2Value");

                // This works like SelectedDiodeValue but drives the second diode's fields.
                if (value.Name == other)
                {
                    Diode2VfEnabled = true;
                }
                else
                {
                    Diode2VfEnabled = false;
                }

                Diode2Vf = value.Vf;
            }
        }

        private bool _DiodeVfEnabled;
        public bool DiodeVfEnabled
        {
            get { return _DiodeVfEnabled; }
            set { _DiodeVfEnabled = value; NotifyPropertyChanged("DiodeVfEnabled"); }
        }

        private double _DiodeVf;
        public double DiodeVf
        {
            get { return _DiodeVf; }
            set { _DiodeVf = value; NotifyPropertyChanged("DiodeVf"); }
        }

        private bool _Diode2VfEnabled;
        public bool Diode2VfEnabled
        {
            get { return _Diode2VfEnabled; }
            set { _Diode2VfEnabled = value; NotifyPropertyChanged("Diode2VfEnabled"); }
        }

        private double _Diode2Vf;
        public double Diode2Vf
        {
            get { return _Diode2Vf; }
            set { _Diode2Vf = value; NotifyPropertyChanged("Diode2Vf"); }
        }

        private int _iDiv;
        public int IDiv
        {
            get { return _iDiv; }
            set { _iDiv = value; NotifyPropertyChanged("IDiv"); }
        }

        private ObservableCollection<TolValue> _RtolValues;
        public ObservableCollection<TolValue> RtolValues
        {
            get { return _RtolValues; }
            set { _RtolValues = value; NotifyPropertyChanged("RtolValues"); }
        }

        private TolValue _selectedRtolValue;
        public TolValue SelectedRtolValue
        {
            get { return _selectedRtolValue; }
            set
            {
                _selectedRtolValue = value;

                // Rtol raises the only change notification here; the setter raises none for
                // SelectedRtolValue itself.
                Rtol = value.Value;
            }
        }

        private double _Rtol;
        public double Rtol
        {
            get { return _Rtol; }
            set { _Rtol = value; NotifyPropertyChanged("Rtol"); }
        }

        private ObservableCollection<TolValue> _CtolValues;
        public ObservableCollection<TolValue> CtolValues
        {
            get { return _CtolValues; }
            set { _CtolValues = value; NotifyPropertyChanged("CtolValues"); }
        }

        private TolValue _selectedCtolValue;
        public TolValue SelectedCtolValue
        {
            get { return _selectedCtolValue; }
            set
            {
                _selectedCtolValue = value;

                NotifyPropertyChanged("SelectedCtolValue");

                // Ctol follows the chosen entry's Value, for example 10 for the catch-all
                // capacitor entry.
                Ctol = value.Value;
            }
        }

        private double _Ctol;
        public double Ctol
        {
            get { return _Ctol; }
            set { _Ctol = value; NotifyPropertyChanged("Ctol"); }
        }
        #endregion

        public InputData()
        {
            string other;
            // The localized catch-all text becomes the name of every entry added below, so the
            // selection setters can recognise that entry.
            new LocTextExtension("MC34063_Universal_Calculator:Global:Andere").ResolveLocalizedValue(out other);

            // The file is read from the application's base directory, not from the working
            // directory.
            DefaultValues defaultValues = DefaultValuesController.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultValues.xml"));

            _icValues = new ObservableCollection<ICValue>(defaultValues.ICValues);
            _diodeValues = new ObservableCollection<DiodeValue>(defaultValues.DiodeValues);
            _RtolValues = new ObservableCollection<TolValue>(defaultValues.RTolValues);
            _CtolValues = new ObservableCollection<TolValue>(defaultValues.CTolValues);

            // Catch-all fallbacks are a diode Vf of 0.4, a resistor tolerance of 1, a capacitor
            // tolerance of 10, and the IC values traced at the ICValue constructor. They are
            // appended after the loaded entries, so each one appears last in its list.
            var diodeValueDefault = new DiodeValue(other, 0.4);
            var icValueDefault = new ICValue(other, other, 40, 1.5, 1.25, 2, 0.7, 40, 0.7, 10000000, 0, 70);
            var rTolDefault = new TolValue(other, 1);
            var cTolDefault = new TolValue(other, 10);

            _icValues.Add(icValueDefault);
            _diodeValues.Add(diodeValueDefault);
            _RtolValues.Add(rTolDefault);
            _CtolValues.Add(cTolDefault);

            IEnumerable<ICValue> icValue = from i in _icValues where i.IsDefault select i;
            IEnumerable<TolValue> ctolValue = from i in _CtolValues where i.IsDefault select i;
            IEnumerable<TolValue> rtolValue = from i in _RtolValues where i.IsDefault select i;
            IEnumerable<DiodeValue> diodeValue = from i in _diodeValues where i.IsDefault select i;

            // The first loaded entry with IsDefault wins; when none is flagged, the catch-all
            // entry is selected.
            icValueDefault = icValue.Count() > 0 ? icValue.First() : icValueDefault;
            cTolDefault = ctolValue.Count() > 0 ? ctolValue.First() : cTolDefault;
            rTolDefault = rtolValue.Count() > 0 ? rtolValue.First() : rTolDefault;
            diodeValueDefault = diodeValue.Count() > 0 ? diodeValue.First() : diodeValueDefault;

            // Selections are set before the voltages. Setting SelectedICValue here picks Vsat
            // while Vout and Vinmin are still 0; 0 > 0 is false, so it takes VsatDarlington. The
            // voltage assignments below pick Vsat again.
            SelectedCtolValue = cTolDefault;
            SelectedDiodeValue = diodeValueDefault;
            // Both diode selections start on the same entry.
            SelectedDiode2Value = diodeValueDefault;
            SelectedICValue = icValueDefault;
            SelectedRtolValue = rTolDefault;

            // The assignment runs right to left: Vinmax becomes 5, then Vinmin. Vout is still 0,
            // so neither setter flags up-down. Vout 12 then lies above both limits, so up-down
            // stays off and Vsat switches to the IC's plain Vsat.
            Vinmin = Vinmax = 5;
            Vout = 12;
            Vsat2 = 0.8;
            Ioutmax = 0.1;
            Frequency = 50000;
            Vripplepp = 0.1;
            IDiv = 200;
        }

        //Notify Events
        #region NotifyEvents
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Vsat is assigned through its property, which calls this method again with "Vsat". That
        /// name is outside the list, so the call goes no deeper. PropertyChanged starts with an
        /// empty handler, so invoking it needs no null check.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            // Changes to the voltage range or the IC pick Vsat again.
            if (info == "Vinmax" || info == "Vinmin" || info == "Vout" || info == "SelectedICValue")
            {
                // The plain Vsat is taken only when Vout lies above the whole input range; every
                // other case takes VsatDarlington. For example, Vinmin 5, Vinmax 15 and Vout 12
                // fail the second test, so VsatDarlington is picked.
                if (Vout > Vinmin && Vout > Vinmax)
                {
                    Vsat = SelectedICValue.Vsat;
                }
                else
                {
                    Vsat = SelectedICValue.VsatDarlington;
                }
            }

            PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
