/*
 * Sizes the external parts of a switching regulator and publishes each result through a property
 * that raises PropertyChanged for WPF binding. Calculate rebuilds the stock-value lists from the
 * chosen tolerance series. It then picks step-down, step-up, up-down or inverting by comparing the
 * input range with the output voltage, and runs the matching Calculate method. Each of those
 * derives the on and off times, timing capacitor, peak current, inductor, sense resistor and
 * output capacitor, and can round parts to stock through the Optimize helpers. Each stores Vref,
 * Ioutmax, Vripplepp and ton in fields before setting Co last, because the Co setter reads them to
 * recompute MaxESR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;

namespace MC34063_Universal_Calculator
{
    /// <summary>
    /// Encapsulates the output data for the UI binding
    /// </summary>
    public class OutputData : INotifyPropertyChanged
    {
        /// <summary>
        /// This nested class encapsulates the values for the calculator
        /// </summary>
        class VoltageDivider
        {
            /// <summary>
            /// Vdivider is the voltage across the whole chain, r1 is the resistor whose share
            /// r1/(r1+r2) is matched to the expected ratio, and the expected current is in amperes.
            /// </summary>
            private double _r1;
            private double _r2;
            private double _Vdivider;
            private double _expectedRatio;
            private double _expectedCurrent;

            public double R1
            {
                get { return _r1; }
                set { _r1 = value; }
            }

            public double R2
            {
                get { return _r2; }
                set { _r2 = value; }
            }

            public double Vdivider
            {
                get { return _Vdivider; }
                set { _Vdivider = value; }
            }

            public double ExpectedRatio
            {
                get { return _expectedRatio; }
                set { _expectedRatio = value; }
            }

            public double ExpectedCurrent
            {
                get { return _expectedCurrent; }
                set { _expectedCurrent = value; }
            }

            public double ErrorRatio
            {
                // Example: r1 = 1000 and r2 = 3000 give a share of 0.25; against an expected ratio
                // of 1.25/5 = 0.25 the error is 0.
                get { return Math.Abs((_r1 / (_r1 + _r2)) - _expectedRatio); }
            }

            public double ErrorCurrent
            {
                get 
                {
                    // Candidates drawing under 0.0001 A through the chain get a penalty of 10000,
                    // which pushes them behind candidates that draw more.
                    if (_Vdivider / (_r1 + _r2) < 0.0001)
                    {
                        return 10000;
                    }
                    else
                    {
                        // Example: 5 V over 4000 Ω is 1.25 mA; against an expected 1 mA the error
                        // is 0.00025.
                        return Math.Abs((_Vdivider / (_r1 + _r2))- _expectedCurrent);
                    }
                }
            }

            public double Error
            {
                // OptimizeDivider ranks candidates by this sum of the ratio error and the current
                // error in amperes.
                get { return this.ErrorRatio + this.ErrorCurrent; }
            }

            public double Current
            {
                // Current through the chain in amperes; the Calculate methods turn it into IDiv in
                // microamperes.
                get { return _Vdivider / (_r1 + _r2); }
            }

            public double Vout
            {
                get { return _Vdivider * _r1 / (_r1 + _r2); }
            }

            public VoltageDivider()
            {

            }
            
            public VoltageDivider(double r1, double r2, double vDivider, double expectedRatio, double expectedCurrent)
            {
                _r1 = r1;
                _r2 = r2;
                _expectedRatio = expectedRatio;
                _expectedCurrent = expectedCurrent;
                _Vdivider = vDivider;
            }

            public double CalculateRealVout(double vRef)
            {
                // Gives the output voltage that puts Vref across R1. Example: vRef 1.25, R1 1000
                // and R2 3000 give 5.
                return (vRef * (this.R1 + this.R2)) / this.R1;
            }

        }

        /// <summary>
        /// Enumeration that signals the circuit type
        /// </summary>
        public enum RegulatorType
        {
            /// <summary>
            /// Calculate returns one of the first four values; when Vout equals Vinmin it throws
            /// instead of returning NONE.
            /// </summary>
            DOWN = 0,
            UP = 1,
            UP_DOWN = 2,
            INVERT = 3,
            NONE = 4
        };

        /// <summary>
        /// An enumeration for the selection of optimized values for the part stock management
        /// </summary>
        private enum Optimization
        {
            /// <summary>
            /// LOWER takes the largest stock value below the target, BEST the nearest one, UPPER
            /// the smallest one above.
            /// </summary>
            LOWER,
            BEST,
            UPPER
        }
  
        // Private attributes to encapsulate the corresponding public attributes

        private InputData _inputData;

        private int _frequency;
        
        private double _dutycycle;
        
        private double _Iinmax;
        
        private double _Ioutmax;
        
        private double _Vout;
        
        private double _Vripple;

        /// <summary>
        /// Timing capacitor in picofarads, floored from farads.
        /// </summary>
        private int _ct;
        
        private double _rdriver;
    
        /// <summary>
        /// Current-sense resistor in ohms.
        /// </summary>
        private double _rsc;
 
        /// <summary>
        /// Inductance in microhenries.
        /// </summary>
        private double _L;

        private double _Ipeak;
 
        /// <summary>
        /// Output capacitor in microfarads.
        /// </summary>
        private double _Co;
    
        /// <summary>
        /// R1 and R2 are in kilohms; with stock rounding they are OptimizeDivider's ohms times
        /// 0.001.
        /// </summary>
        private double _R1;
        
        private double _R2;

        private double _rB;

        private double _rBE;
     
        /// <summary>
        /// Divider current in microamperes, written only when the stock divider is used.
        /// </summary>
        private double _iDiv;
    
        private double _maxESR;
  
        private bool _isEnabledCo;

        /// <summary>
        /// These four hold Vref, Ioutmax, Vripplepp and ton at Vinmin from the last calculation,
        /// kept for the MaxESR formula in the Co setter.
        /// </summary>
        private double _vref;

        private double _ioutmax;

        private double _vripplepp;

        private double _ton;

        /// <summary>
        /// Stock mantissas; the Optimize methods scale each one across a range of decades.
        /// </summary>
        private List<double> _resistorStockValues;

        private List<double> _capacitorStockValues;


        // Property descriptors

        public int Frequency
        {
            get { return _frequency; }
            set { _frequency = value; NotifyPropertyChanged("Frequency"); }
        }

        public double DutyCycle
        {
            get { return _dutycycle; }
            set { _dutycycle = value; NotifyPropertyChanged("DutyCycle"); }
        }

        public double Iinmax
        {
            get { return _Iinmax; }
            set { _Iinmax = value; NotifyPropertyChanged("Iinmax"); }
        }

        public double Ioutmax
        {
            get { return _Ioutmax; }
            set { _Ioutmax = value; NotifyPropertyChanged("Ioutmax"); }
        }

        public double Vout
        {
            get { return _Vout; }
            set { _Vout = value; NotifyPropertyChanged("Vout"); }
        }

        public double Vripple
        {
            get { return _Vripple; }
            set { _Vripple = value; NotifyPropertyChanged("Vripple"); }
        }

        public int Ct
        {
            get { return _ct; }
            set { _ct = value; NotifyPropertyChanged("Ct"); }
        }

        public double Rdriver
        {
            get { return _rdriver; }
            set { _rdriver = value; NotifyPropertyChanged("Rdriver"); }
        }

        public double Rsc
        {
            get { return _rsc; }
            set { _rsc = value; NotifyPropertyChanged("Rsc"); }
        }

        public double L
        {
            get { return _L; }
            set { _L = value; NotifyPropertyChanged("L"); }
        }

        public double Ipeak
        {
            get { return _Ipeak; }
            set { _Ipeak = value; NotifyPropertyChanged("Ipeak"); }
        }

        public double Co
        {
            get { return _Co; }

            set 
            {
                // Co arrives in microfarads and is turned into farads below, giving MaxESR =
                // (Vripplepp − 0.0015·Vout/Vref − Ioutmax·ton/C) / Ipeak. It reads Vout, Ipeak and
                // the four stored fields, so those must be set first, which is why each Calculate
                // method assigns Co last.
                _Co = value;
                NotifyPropertyChanged("Co");

                // recalculation of maximum ESR when capacitor CO is going to be changed
                this.MaxESR = ((-1) * ((1.5 * 0.001 * this.Vout / _vref) - _vripplepp + ((_ioutmax * _ton) / (value * 0.000001)))) / this.Ipeak;
            }
        }

        public double R1
        {
            get { return _R1; }
            set { _R1 = value; NotifyPropertyChanged("R1"); }
        }

        public double R2
        {
            get { return _R2; }
            set { _R2 = value; NotifyPropertyChanged("R2"); }
        }

        public double RB
        {
            get { return _rB; }
            set { _rB = value; NotifyPropertyChanged("RB"); }
        }

        public double RBE
        {
            get { return _rBE; }
            set { _rBE = value; NotifyPropertyChanged("RBE"); }
        }

        public double IDiv
        {
            get { return _iDiv; }
            set { _iDiv = value; NotifyPropertyChanged("IDiv"); }
        }

        public double MaxESR
        {
            get { return _maxESR; }
            set { _maxESR = value; NotifyPropertyChanged("MaxESR"); }
        }

        public bool IsEnabledCo
        {
            get { return _isEnabledCo; }
            set { _isEnabledCo = value; NotifyPropertyChanged("IsEnabledCo"); }
        }

        #region CTOR
        public OutputData()
        {
            
        }

        public OutputData(ref InputData inputData)
            : this()
        {
            _inputData = inputData;
        }
        #endregion

        #region PropertyChanged EventHandler
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            // The null check skips raising the event when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        /// <summary>
        /// This is the central method that decides what calculation method to use depending on the setup of the input data
        /// </summary>
        public RegulatorType Calculate(InputData inputData, bool useStock)
        {
            // Placeholder; every branch below either overwrites it or throws.
            RegulatorType rType = RegulatorType.UP;

            // define "other" string in a language independent way.
            String strOther;
            // The name of the "other" entry is resolved through the localization engine, so the
            // comparison below matches whatever language the names are shown in.
            LocTextExtension locOtherText = new LocTextExtension("MC34063_Universal_Calculator:Global:Andere");
            locOtherText.ResolveLocalizedValue(out strOther);

            // get stock values

            if (_resistorStockValues != null)
            {
                // Both stock lists are rebuilt on each call. A list stays null when "other" is
                // chosen, and the parts it serves are then not rounded.
                _resistorStockValues.Clear();
                _resistorStockValues = null;
            }

            if (_capacitorStockValues != null)
            {
                _capacitorStockValues.Clear();
                _capacitorStockValues = null;
            }

            if (inputData.SelectedRtolValue.Name != strOther)
            {
                // The selected series' values are copied into a new list, then 10 is appended as
                // one more mantissa.
                _resistorStockValues = new List<double>(inputData.SelectedRtolValue.PartValues);
                _resistorStockValues.Add(10);
            }

            if (inputData.SelectedCtolValue.Name != strOther)
            {
                _capacitorStockValues = new List<double>(inputData.SelectedCtolValue.PartValues);
                _capacitorStockValues.Add(10);
            }


            // decide what calculator method shall be used

            if (inputData.Vinmin > 0 && inputData.Vout < 0 ||
                inputData.Vinmin < 0 && inputData.Vout > 0)
            {
                // Opposite signs of Vinmin and Vout select the inverter; a value of exactly 0 on
                // either side never counts as a sign.
                CalculateINVERT(inputData, useStock);
                rType = RegulatorType.INVERT;
            }
            else if (inputData.Vout > inputData.Vinmin && inputData.Vout < inputData.Vinmax)
            {
                // Example: Vin 7 to 15 V with Vout 12 V is up-down. Vout must lie strictly inside
                // the range, so Vout equal to Vinmax falls through to UP.
                CalculateUPDOWN(inputData, useStock);
                rType = RegulatorType.UP_DOWN;
            }
            else if (inputData.Vinmin < inputData.Vout)
            {
                // Reached when Vout is above Vinmin and not below Vinmax, e.g. Vin 3 to 5 V with
                // Vout 12 V.
                CalculateUP(inputData, useStock);
                rType = RegulatorType.UP;
            }
            else if (inputData.Vinmin > inputData.Vout)
            {
                // Example: Vin 12 to 15 V with Vout 5 V.
                CalculateDOWN(inputData, useStock);
                rType = RegulatorType.DOWN;
            }
            else
            {
                // Only Vout equal to Vinmin, or a NaN input, arrives here.
                throw (new InvalidEnumArgumentException("NONE", -1, typeof(RegulatorType)));
            }

            // Set only after a calculation finished without throwing.
            IsEnabledCo = true;

            return rType;
        }

        #region Private Methods
        /// <summary>
        /// Needs _resistorStockValues to be non-null, and every caller checks that first. Returns
        /// the candidate with the smallest Error, with R1 and R2 in ohms.
        /// </summary>
        private VoltageDivider OptimizeDivider(double vRef, double vOut, double iDiv)
        {
            // find the best suiting resistor bridge R1 and R2 to set the output voltage

            List<VoltageDivider> valuePool = new List<VoltageDivider>();
            // R1 is the leg across Vref, so R1/(R1+R2) should equal Vref/Vout, e.g. 1.25/5 = 0.25.
            double expectedRatio = vRef / vOut;

            // Each resistor takes each stock mantissa times 10^0 to 10^6, so the pool holds 49·n²
            // candidates for n mantissas. OrderBy is stable, so among equal errors the candidate
            // built first wins, which is the one with the lowest R1 decade.
            for (int i = 0; i <= 6; i++)
            {
                for (int j = 0; j <= 6; j++)
                {
                    foreach (double r1 in _resistorStockValues)
                    {
                        foreach (double r2 in _resistorStockValues)
                        {
                            // iDiv arrives in microamperes and is converted to amperes.
                            valuePool.Add(new VoltageDivider(r1 * Math.Pow(10, i), r2 * Math.Pow(10, j), vOut, expectedRatio, iDiv * 0.000001));
                        }
                    }
                }
            }

            // Anonymous Predicate
            return valuePool.OrderBy(d => d.Error).First();
        }

        // method to optimize capacitor value selection according to stock parts
        private double OptimizeCapacitor(double cVal, Optimization opt)
        {
            // Without a stock list ("other" chosen) the value stays as calculated.
            if (_capacitorStockValues == null)
            {
                return cVal;
            }

            List<double> cValList = new List<double>();

            // Candidates span each mantissa times 10^-12 to 10^-1 farads.
            for (int i = -12; i < 0; i++)
            {
                foreach (double cl in _capacitorStockValues)
                {
                    cValList.Add(cl * Math.Pow(10, i));
                }
            }

            switch (opt)
            {
                case Optimization.LOWER:
                    // If no candidate lies below the target (or above it, for UPPER), First throws
                    // InvalidOperationException, which this method does not catch.
                    return cValList.Where(c => c < cVal).OrderByDescending(c => c).First();

                case Optimization.BEST:
                    return cValList.OrderBy(c => Math.Abs(cVal - c)).First();

                case Optimization.UPPER:
                    return cValList.Where(c => c > cVal).OrderBy(c => c).First();

                default:
                    return -1;
            }
        }

        // method to optimize resistor selection according to stock parts
        private double OptimizeResistor(double rVal, Optimization opt)
        {
            // Without a stock list ("other" chosen) the value stays as calculated.
            if (_resistorStockValues == null)
            {
                return rVal;
            }

            List<double> rValList = new List<double>();

            // Candidates span each mantissa times 10^-1 to 10^5 ohms.
            for (int i = -1; i < 6; i++)
            {
                foreach (double rl in _resistorStockValues)
                {
                    rValList.Add(rl * Math.Pow(10, i));
                }
            }

            try
            {
                switch (opt)
                {
                    case Optimization.LOWER:
                        return rValList.Where(c => c < rVal).OrderByDescending(c => c).First();

                    case Optimization.BEST:
                        return rValList.OrderBy(c => Math.Abs(rVal - c)).First();

                    case Optimization.UPPER:
                        return rValList.Where(c => c > rVal).OrderBy(c => c).First();

                    default:
                        return -1;
                }
            }
            catch (Exception)
            {
                // When the chosen rule finds no candidate, the method falls back to the smallest
                // value above rVal, so a LOWER target under every candidate gets that value
                // instead.
                try
                {
                    return rValList.Where(c => c > rVal).OrderBy(c => c).First();
                }
                catch (Exception)
                {
                    // No candidate lies above either, so 0 is returned.
                    return 0;
                }
            }
        }


        // These methods calculate the external components acoording to the type of circuit
        private void CalculateUP(InputData inputData, bool useStock)
        {
            // calculate resistors and select from stock parts if selected by user -----------------------
            R1 = inputData.Vref / (inputData.IDiv * 0.000001) * (0.001);                      
            // R1 in kilohms sets the divider current: Vref 1.25 V at IDiv 1000 µA gives 1.25 kΩ.
            // R2 scales R1 by Vout/Vref − 1, so Vout 12 V gives 10.75 kΩ.
            R2 = R1 * 1000 * ((inputData.Vout / inputData.Vref) - 1) * (0.001);

            // save the real value we applied in this project
            Vout = inputData.Vout;

            // The stock divider replaces both resistors and Vout, and the timing below then uses
            // this real Vout.
            if (useStock && _resistorStockValues != null)
            {
                VoltageDivider vd = OptimizeDivider(inputData.Vref, inputData.Vout, inputData.IDiv);

                R1 = vd.R1 * 0.001;
                R2 = vd.R2 * 0.001;

                // calculate the real value we applied in this project
                Vout = vd.CalculateRealVout(inputData.Vref);

                // IDiv in microamperes, rounded to the nearest whole number.
                IDiv = Convert.ToInt32(vd.Current * 1000000);
            }                
            //--------------------------------------------------------------------------------------------

            double D = ((Vout + inputData.DiodeVf) - inputData.Vinmax) / (inputData.Vinmax - inputData.Vsat);
            // D is the ratio ton/toff needed at Vinmax, so toff = T/(D+1) and ton = T − toff. This
            // ton is later used only for the peak current at Vinmax.
            double T = 1.0 / inputData.Frequency;
            double toff = T / (D + 1);
            double ton = T - toff;
            
            // The same ratio at Vinmin sets the parts. Example: Vout 12, Vf 0.4, Vinmin 5, Vsat 1
            // at 50 kHz gives D2 = 1.85, T = 20 µs, toff 7.02 µs and ton2 12.98 µs.
            double D2 = ((Vout + inputData.DiodeVf) - inputData.Vinmin) / (inputData.Vinmin - inputData.Vsat);
            T = 1.0 / inputData.Frequency;
            toff = T / (D2 + 1);
            double ton2 = T - toff;

            // The timing capacitor is proportional to ton: 0.00004 × 12.98 µs ≈ 519 pF.
            double cVal = 0.00004 * ton2;

            if (useStock)
            {
                cVal = OptimizeCapacitor(cVal, Optimization.BEST);

                // This is the main filtering capacitor, so we need to calculate a new duty cycle
                double DN = 0.00004 / cVal * (1 - (1 / (D2 + 1)));
                // DN equals (ton/T)/(cVal/0.00004), so the new period keeps the ton:toff ratio D2
                // while ton2 becomes cVal/0.00004. Example: a 560 pF stock part gives ton2 = 14 µs
                // and T ≈ 21.57 µs, about 46 kHz.
                T = 1 / DN;
                toff = T / (D2 + 1);
                ton2 = T - toff;
            }

            // With D2 = 1.85 and Ioutmax 0.1 A this is 0.57 A.
            Ipeak = 2 * inputData.Ioutmax * (D2 + 1);

            // The inductance in henries, L = (Vin - Vsat) * ton / Ipeak. Below, L is shown in
            // microhenries.
            double inductance = ton2 * (inputData.Vinmin - inputData.Vsat) / Ipeak;
            // The peak current at Vinmax with that inductance.
            double ipeakVinmax = ton * (inputData.Vinmax - inputData.Vsat) / inductance;
            // Iinmax holds the peak current reached at Vinmax with the same inductance.
            Iinmax = ipeakVinmax;

            Rsc = 0.3 / ipeakVinmax;

            if (useStock)
            {
                // LOWER picks a smaller stock resistor, so 0.3/Rsc lands at or above the computed
                // peak.
                Rsc = OptimizeResistor(Rsc, Optimization.LOWER);
            }

            // Floored to whole picofarads, e.g. 519.2 pF gives 519.
            Ct = (int)(Math.Floor(1E+12 * cVal));

            L = 1000000 * inductance;

            // -----------------------------------------------------------
            // C = 9 * Iout * ton / Vripple, in farads. UPPER picks the next larger stock value. If
            // it exceeds every stock value, OptimizeCapacitor throws.
            double cOut = 9 * inputData.Ioutmax * ton2 / inputData.Vripplepp;

            // Example: Ioutmax 0.1 A, ton2 12.98 µs and Vripplepp 0.1 V give about 117 µF.
            if (useStock)
            {
                cOut = OptimizeCapacitor(cOut, Optimization.UPPER);
            }

            // Both values come from the possibly adjusted period, since ton2 + toff equals T. Duty
            // cycle is ton2/T in percent, e.g. 12.98/20 gives 64.9.
            Frequency = (int)(Math.Round(1 / (ton2 + toff)));
            DutyCycle = 100 * (ton2) * (1 / (ton2 + toff));
            

            _vref = inputData.Vref;
            _ioutmax = inputData.Ioutmax;
            _vripplepp = inputData.Vripplepp;
            _ton = ton2;

            Vripple = inputData.Vripplepp;

            // resulting voltage between Vin and Vout = internal reference + input for comparator!
            double rDriver = (inputData.Vinmin - inputData.Vsat - (Ipeak * Rsc)) / (Ipeak / 20 + 0.006999999999999999);

            // The voltage left after saturation and the sense-resistor drop is divided by the
            // drive current, Ipeak/20 plus 7 mA, giving ohms. Rsc here is already the stock value.
            if (useStock)
            {
                rDriver = OptimizeResistor(rDriver, Optimization.BEST);
            }
            // Only this path writes Rdriver; the other circuit types leave it unchanged.
            Rdriver = rDriver;

            // Co is in microfarads, rounded to whole picofarads.
            Co = Math.Round(cOut * 1000000, 6);
        }

        /// <summary>
        /// Step-down variant with the same flow as CalculateUP, but the coil sees Vin − Vsat − Vout
        /// during ton, Ipeak is twice Ioutmax, and L is computed directly in microhenries. It
        /// writes no Rdriver, RB or RBE.
        /// </summary>
        private void CalculateDOWN(InputData inputData, bool useStock)
        {
            // calculate resistors and select from stock parts if selected by user -----------------------
            R1 = inputData.Vref / (inputData.IDiv * 0.000001) * (0.001);                      
            R2 = R1 * 1000 * ((inputData.Vout / inputData.Vref) - 1) * (0.001);

            // save the real value we applied in this project
            Vout = inputData.Vout;

            if (useStock && _resistorStockValues != null)
            {
                VoltageDivider vd = OptimizeDivider(inputData.Vref, inputData.Vout, inputData.IDiv);

                R1 = vd.R1 * 0.001;
                R2 = vd.R2 * 0.001;

                // calculate the real value we applied in this project
                Vout = vd.CalculateRealVout(inputData.Vref);

                IDiv = Convert.ToInt32(vd.Current * 1000000);
            }
 
            //--------------------------------------------------------------------------------------------

            double D = ((Vout + inputData.DiodeVf) / (inputData.Vinmax - inputData.Vsat - Vout));
            // D is ton/toff at Vinmax, and its ton feeds only Iinmax.
            double T = 1.0 / inputData.Frequency;
            double toff = T / (D + 1);
            double ton = T - toff;
            
            // Example: Vout 5, Vf 0.4, Vinmin 12 and Vsat 1 give D2 = 5.4/6 = 0.9; at 50 kHz toff2
            // = 10.53 µs and ton2 = 9.47 µs.
            double D2 = ((Vout + inputData.DiodeVf) / (inputData.Vinmin - inputData.Vsat - Vout));
            T = 1.0 / inputData.Frequency;
            double toff2 = T / (D2 + 1);
            double ton2 = T - toff2;

            double cVal = 0.00004 * ton2;

            if (useStock)
            {
                cVal = OptimizeCapacitor(cVal, Optimization.BEST);
                
                // This is the main filtering capacitor, so we need to calculate a new duty cycle
                double DN = 0.00004 / cVal * (1 - (1 / (D2 + 1)));
                T = 1 / DN;
                toff2 = T / (D2 + 1);
                ton2 = T - toff2;
            }

            Ipeak = 2 * inputData.Ioutmax;

            Ct = (int)(Math.Floor(1E+12 * cVal));

            // Example: ton2 9.47 µs, 6 V across the coil and Ipeak 1 A (Ioutmax 0.5 A) give about
            // 56.8 µH.
            L = 1000000 * ton2 * (inputData.Vinmin - inputData.Vsat - Vout) / Ipeak;

            // L is converted back to henries to get the peak current at Vinmax.
            Iinmax = ton * (inputData.Vinmax - inputData.Vsat - Vout) / (L * 0.000001);

            Rsc = 0.3 / Iinmax;

            if (useStock)
            {
                Rsc = OptimizeResistor(Rsc, Optimization.LOWER);
            }

            // -----------------------------------------------------------
            double cOut = Ipeak * (ton2 + toff2) / (8 * inputData.Vripplepp);

            // cOut = Ipeak·T/(8·Vripplepp) in farads, using the possibly adjusted period.
            if (useStock)
            {
                cOut = OptimizeCapacitor(cOut, Optimization.UPPER);
            }
            
            Frequency = (int)(Math.Round(1 / (ton2 + toff2)));
            DutyCycle = 100 * (ton2) * (1 / (ton2 + toff2));


            _vref = inputData.Vref;
            _ioutmax = inputData.Ioutmax;
            _vripplepp = inputData.Vripplepp;
            _ton = ton2;

            Vripple = inputData.Vripplepp;              

            // Co is set last so its setter sees this call's stored fields.
            Co = Math.Round(cOut * 1000000, 6);                                                                
        }

        /// <summary>
        /// Up-down variant: the duty ratio includes both diode drops (DiodeVf, Diode2Vf) and both
        /// saturation voltages (Vsat, Vsat2), and the method sizes RBE and RB instead of Rdriver.
        /// </summary>
        private void CalculateUPDOWN(InputData inputData, bool useStock)
        {
            // calculate resistors and select from stock parts if selected by user -----------------------
            R1 = inputData.Vref / (inputData.IDiv * 0.000001) * (0.001);                       
            R2 = R1 * 1000 * ((inputData.Vout / inputData.Vref) - 1) * (0.001);

            // save the real value we applied in this project
            Vout = inputData.Vout;


            if (useStock && _resistorStockValues != null)
            {
                VoltageDivider vd = OptimizeDivider(inputData.Vref, inputData.Vout, inputData.IDiv);

                R1 = vd.R1 * 0.001;
                R2 = vd.R2 * 0.001;

                // calculate the real value we applied in this project
                Vout = vd.CalculateRealVout(inputData.Vref);

                IDiv = Convert.ToInt32(vd.Current * 1000000);
            }


            // -------------------------------------------------------------------------------------------

            double D = (Vout + inputData.DiodeVf + inputData.Diode2Vf) / (inputData.Vinmax - inputData.Vsat - inputData.Vsat2);
            double T = 1.0 / inputData.Frequency;
            double toff = T / (D + 1);
            double ton = T - toff;

            double D2 = (Vout + inputData.DiodeVf + inputData.Diode2Vf) / (inputData.Vinmin - inputData.Vsat - inputData.Vsat2);
            T = 1.0 / inputData.Frequency;
            double toff2 = T / (D2 + 1);
            double ton2 = T - toff2;

            double cVal = 0.00004 * ton2;
            
            if (useStock)
            {
                cVal = OptimizeCapacitor(cVal, Optimization.BEST);

                // This is the main filtering capacitor, so we need to calculate a new duty cycle
                double DN = 0.00004 / cVal * (1 - (1 / (D2 + 1)));

                T = 1 / DN;
                toff2 = T / (D2 + 1);
                ton2 = T - toff2;
            }

            Ipeak = 2 * inputData.Ioutmax * (D2 + 1);

            double inductance = ton2 * (inputData.Vinmin - inputData.Vsat - inputData.Vsat2) / Ipeak;
            double ipeakVinmax = ton * (inputData.Vinmax - inputData.Vsat - inputData.Vsat2) / inductance;
            Iinmax = ipeakVinmax;

            Rsc = 0.3 / ipeakVinmax;

            if (useStock)
            {
                Rsc = OptimizeResistor(Rsc, Optimization.LOWER);
            }

            Ct = (int)(Math.Floor(1E+12 * cVal));

            L = 1000000 * inductance;

            // -----------------------------------------------------------
            double cOut = 9 * inputData.Ioutmax * ton2 / inputData.Vripplepp;

            if (useStock)
            {
                cOut = OptimizeCapacitor(cOut, Optimization.UPPER);
            }

            Frequency = (int)(Math.Round(1 / (ton2 + toff2)));
            DutyCycle = 100 * (ton2) * (1 / (ton2 + toff2));


            _vref = inputData.Vref;
            _ioutmax = inputData.Ioutmax;
            _vripplepp = inputData.Vripplepp;
            _ton = ton2;

            Vripple = inputData.Vripplepp;

            // resulting voltage between Vin and Vout = internal reference + input for comparator!
            double baseCurrent = Ipeak / 20;

            // RBE = 200 / Ipeak in ohms. iRBE below is the current through it.
            RBE = 200 / Ipeak;

            // RBE is rounded before iRBE is computed, so RB below accounts for the stock value;
            // e.g. Ipeak 1 A gives 200 Ω.
            if (useStock)
            {
                RBE = OptimizeResistor(RBE, Optimization.BEST);
            }

            double iRBE = inputData.Vsat2 / RBE;
            // RB drops the voltage left after both saturations and the sense drop, at the base
            // current Ipeak/20 plus the current through RBE.
            RB = (inputData.Vinmin - inputData.Vsat - (Ipeak * Rsc) - inputData.Vsat2) / (baseCurrent + iRBE);

            if (useStock)
            {
                RB = OptimizeResistor(RB, Optimization.BEST);
            }
          
            Co = Math.Round(cOut * 1000000, 6);
        }

        /// <summary>
        /// Inverting variant: the divider roles swap, with R2 taking the Vref leg, and the
        /// magnitude of Vout is used for all sizing.
        /// </summary>
        private void CalculateINVERT(InputData inputData, bool useStock)
        {
            // calculate resistors and select from stock parts if selected by user -----------------------
            R2 = inputData.Vref / (inputData.IDiv * 0.000001) * (0.001);                       
            // Example: Vref 1.25, IDiv 1000 µA and Vout −12 give R2 = 1.25 kΩ and R1 = 10.75 kΩ.
            R1 = R2 * 1000 * ((Math.Abs(inputData.Vout) / inputData.Vref) - 1) * (0.001);

            // save the real value we applied in this project
            Vout = inputData.Vout;

            if (useStock && _resistorStockValues != null)
            {
                VoltageDivider vd = OptimizeDivider(inputData.Vref, Math.Abs(inputData.Vout), inputData.IDiv);

                // The Vref leg from OptimizeDivider maps to R2. The factor |Vout|/Vout, which is
                // −1 for negative outputs, then restores the sign of the real output voltage.
                R2 = vd.R1 * 0.001;
                R1 = vd.R2 * 0.001;

                // calculate the real value we applied in this project
                Vout = (Math.Abs(inputData.Vout) / inputData.Vout) * vd.CalculateRealVout(inputData.Vref);

                IDiv = Convert.ToInt32(vd.Current * 1000000);
            }
            
            // -------------------------------------------------------------------------------------------


            double D = (Math.Abs(Vout) + inputData.DiodeVf) / (inputData.Vinmax - inputData.Vsat);
            // The timing uses |Vout|, so a negative output still yields a positive ratio.
            double T = 1.0 / inputData.Frequency;
            double toff = T / (D + 1);
            double ton = T - toff;

            double D2 = (Math.Abs(Vout) + inputData.DiodeVf) / (inputData.Vinmin - inputData.Vsat);
            T = 1.0 / inputData.Frequency;
            double toff2 = T / (D2 + 1);
            double ton2 = T - toff2;

            double cVal = 0.00004 * ton2;
            
            if (useStock)
            {
                cVal = OptimizeCapacitor(cVal, Optimization.BEST);

                // This is the main filtering capacitor, so we need to calculate a new duty cycle
                double DN = 0.00004 / cVal * (1 - (1 / (D2 + 1)));
                T = 1 / DN;
                toff2 = T / (D2 + 1);
                ton2 = T - toff2;
            }

            Ipeak = 2 * inputData.Ioutmax * (D2 + 1);

            double inductance = ton2 * (inputData.Vinmin - inputData.Vsat) / Ipeak;
            double ipeakVinmax = ton * (inputData.Vinmax - inputData.Vsat) / inductance;

            Iinmax = ipeakVinmax;

            Rsc = 0.3 / ipeakVinmax;

            if (useStock)
            {
                Rsc = OptimizeResistor(Rsc, Optimization.LOWER);
            }

            Ct = (int)(Math.Floor(1E+12 * cVal));

            L = 1000000 * inductance;

            // -----------------------------------------------------------

            double cOut = 9 * inputData.Ioutmax * ton2 / inputData.Vripplepp;

            if (useStock)
            {
                cOut = OptimizeCapacitor(cOut, Optimization.UPPER);
            }

            Frequency = (int)(Math.Round(1 / (ton2 + toff2)));
            DutyCycle = 100 * (ton2) * (1 / (ton2 + toff2));


            _vref = inputData.Vref;
            _ioutmax = inputData.Ioutmax;
            _vripplepp = inputData.Vripplepp;
            _ton = ton2;


            Vripple = inputData.Vripplepp;

            // Co is set last, as in the other variants, so MaxESR uses this call's values.
            Co = Math.Round(cOut * 1000000, 6);
        }
        #endregion
    }
}
