/*
 * Code-behind for a page that shows one set of calculated component values. The data constructor
 * first runs the parameterless one, which builds the XAML content and sets Cin. It then copies the
 * results from OutputData, plus a few inputs from InputData, into properties that raise
 * PropertyChanged for anything bound to them. Mouse presses on the page are passed on through a
 * Click event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MC34063_Universal_Calculator
{
    public partial class MC34063A_StepUpDown_Page : Page, System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        #region InputProperties

        private double _Vin;
        public double Vin
        {
            get { return _Vin; }
            set { _Vin = value; OnPropertyChanged("Vin"); }
        }



        #endregion
        #region OutputProperties
        private double _Vout;
        public double Vout
        {
            get { return _Vout; }
            set { _Vout = value; OnPropertyChanged("Vout"); }
        }

        private double _Rsc;
        public double Rsc
        {
            get { return _Rsc; }
            set { _Rsc = value; OnPropertyChanged("Rsc"); }
        }

        private double _Rdriver;
        public double Rdriver
        {
            get { return _Rdriver; }
            set { _Rdriver = value; OnPropertyChanged("Rdriver"); }
        }

        private double _L;
        public double L
        {
            get { return _L; }
            set { _L = value; OnPropertyChanged("L"); }
        }

        private double _Cin;
        public double Cin
        {
            get { return _Cin; }
            set { _Cin = value; OnPropertyChanged("Cin"); }
        }

        private double _Cout;
        public double Cout
        {
            get { return _Cout; }
            set { _Cout = value; OnPropertyChanged("Cout"); }
        }

        private double _Ct;
        public double Ct
        {
            get { return _Ct; }
            set { _Ct = value; OnPropertyChanged("Ct"); }
        }

        private string _D;
        public string D
        {
            get { return _D; }
            set { _D = value; OnPropertyChanged("D"); }
        }

        private double _R1;
        public double R1
        {
            get { return _R1; }
            set { _R1 = value; OnPropertyChanged("R1"); }
        }

        private double _R2;
        public double R2
        {
            get { return _R2; }
            set { _R2 = value; OnPropertyChanged("R2"); }
        }

        private double _rBE;
        public double RBE
        {
            get { return _rBE; }
            set { _rBE = value; OnPropertyChanged("RBE"); }
        }

        private double _rB;
        public double RB
        {
            get { return _rB; }
            set { _rB = value; OnPropertyChanged("RB"); }
        }
        #endregion
        #endregion

        #region Events

        //For PropertyChanged definition
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        //Click event
        public event MouseButtonEventHandler Click;
        /// <summary>
        /// The original MouseButtonEventArgs is forwarded unchanged, with the page as the sender.
        /// </summary>
        protected void OnClick(MouseButtonEventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }
        /// <summary>
        /// Any mouse button press on the page raises Click; no release is needed.
        /// </summary>
        private void Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            OnClick(e);
        }
        #endregion

        #region Constructor

        public MC34063A_StepUpDown_Page(OutputData outData, InputData inpData)
            : this()
        {
            // Vin is the midpoint of the input range: Vinmin 5 and Vinmax 15 give 10, and with
            // both limits at 5 it is 5.
            Vin = (inpData.Vinmax + inpData.Vinmin) / 2;

            Vout = outData.Vout;
            Rsc = outData.Rsc;
            Rdriver = outData.Rdriver;
            L = outData.L;
            // The diode is shown only by its name, taken from the first diode selection; the
            // second selection is not used here.
            D = inpData.SelectedDiodeValue.Name;
            Ct = outData.Ct;
            // Cout reads the Co result.
            Cout = outData.Co;
            R1 = outData.R1;
            R2 = outData.R2;
            RBE = outData.RBE;
            RB = outData.RB;
        }

        public MC34063A_StepUpDown_Page()
        {
            // InitializeComponent builds the XAML content. Because the data constructor chains to
            // this one, this runs before any values are copied.
            this.InitializeComponent();

            // Cin is fixed at 100; the data constructor never takes it from OutputData.
            Cin = 100;
        }
        #endregion
    }
}
