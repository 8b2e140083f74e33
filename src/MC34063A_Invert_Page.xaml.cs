/*
 * Holds one converter design's values as properties that raise PropertyChanged, so controls bound
 * to them on the page can show them. The values are copied from an OutputData result and an
 * InputData set. The two-argument constructor first runs the default one, which loads the page's
 * components and sets Cin to 100, and then assigns each value through its property so every
 * assignment notifies listeners. Mouse presses on the page are passed on as the page's own Click
 * event.
 */
using System.Windows.Controls;

namespace MC34063_Universal_Calculator
{
    #region Class

    public partial class MC34063A_Invert_Page : Page, System.ComponentModel.INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Backing fields, written only inside the matching property setters, so every change sends
        /// out a notification.
        /// </summary>
        private double _Vin;
        private double _Vout;
        private double _Rsc;
        private double _Rdriver;
        private double _L;
        private double _Cin;
        private double _Cout;
        private double _Ct;
        private string _D;
        private double _R1;
        private double _R2;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Every set raises PropertyChanged, even when the value is unchanged; the name string must
        /// match the property name exactly or bound controls will not refresh.
        /// </summary>
        public double Vin
        {
            get { return _Vin; }
            set { _Vin = value; OnPropertyChanged("Vin"); }
        }
        public double Vout
        {
            get { return _Vout; }
            set { _Vout = value; OnPropertyChanged("Vout"); }
        }
        public double Rsc
        {
            get { return _Rsc; }
            set { _Rsc = value; OnPropertyChanged("Rsc"); }
        }
        public double Rdriver
        {
            get { return _Rdriver; }
            set { _Rdriver = value; OnPropertyChanged("Rdriver"); }
        }
        public double L
        {
            get { return _L; }
            set { _L = value; OnPropertyChanged("L"); }
        }
        public double Cin
        {
            get { return _Cin; }
            set { _Cin = value; OnPropertyChanged("Cin"); }
        }
        public double Cout
        {
            get { return _Cout; }
            set { _Cout = value; OnPropertyChanged("Cout"); }
        }
        public double Ct
        {
            get { return _Ct; }
            set { _Ct = value; OnPropertyChanged("Ct"); }
        }
        /// <summary>
        /// Unlike the other values, this holds a diode name as text rather than a number.
        /// </summary>
        public string D
        {
            get { return _D; }
            set { _D = value; OnPropertyChanged("D"); }
        }
        public double R1
        {
            get { return _R1; }
            set { _R1 = value; OnPropertyChanged("R1"); }
        }
        public double R2
        {
            get { return _R2; }
            set { _R2 = value; OnPropertyChanged("R2"); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Vin is the midpoint of the input range, e.g. Vinmin 10 and Vinmax 14 give 12. Cout comes
        /// from outData.Co. Cin keeps the 100 from the default constructor because neither argument
        /// supplies it. inpData.SelectedDiodeValue must be set, because its Name is read.
        /// </summary>
        public MC34063A_Invert_Page(OutputData outData, InputData inpData) : this()
        {
            Vin = (inpData.Vinmax + inpData.Vinmin) / 2;
            Vout = outData.Vout;
            Rsc = outData.Rsc;
            Rdriver = outData.Rdriver;
            L = outData.L;
            D = inpData.SelectedDiodeValue.Name;
            Ct = outData.Ct;
            Cout = outData.Co;
            R1 = outData.R1;
            R2 = outData.R2;
        }

        public MC34063A_Invert_Page()
        {
            // InitializeComponent runs before any property is assigned, so the page's components
            // exist first.
            InitializeComponent();
            Cin = 100;
        }

        #endregion Constructors

        #region Member Methods

        protected void OnPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion Member Methods

        #region Member events
        private void Page_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The mouse event arguments are passed through unchanged.
            OnClick(e);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event System.Windows.Input.MouseButtonEventHandler Click;


        protected void OnClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            // The page, not the original sender, is passed as sender.
            if (Click != null)
            Click(this, e);
        }

        #endregion Member events

    }
    #endregion Class
}
