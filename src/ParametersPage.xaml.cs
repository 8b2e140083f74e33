/*
 * Code-behind for the page where MC34063 regulator inputs are entered, checked and calculated.
 * Every change to an input raises PropertyChanged, and the input handler checks it against the
 * selected IC's limits. Each check fades a coloured border in or out and attaches a localized
 * RibbonToolTip. Errors also disable the Calculate button; warnings leave it alone. Each border's
 * Tag records whether it is faded in. Clicking Calculate asks OutputData for the regulator type,
 * slides the type-specific fields in or out by comparing it with the previous type, and shows the
 * matching schematic page in the frame.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Ribbon;
using WPFLocalizeExtension.Extensions;

namespace MC34063_Universal_Calculator
{
    public partial class ParametersPage : Page
    {
        /// <summary>
        /// Fade state stored in an element's Tag. Unknown (0) is what IsFadedIn writes when a Tag
        /// is still null, and it counts as not faded in.
        /// </summary>
        private enum Faded
        {
            In = 1, Out = 2, Unknown = 0
        }

        /// <summary>
        /// True while the Vsat2 and Diode2Vf fields are slid in. It stops repeated up-down events
        /// from restarting the slide-in animation.
        /// </summary>
        private bool _updownSliderOut;
        /// <summary>
        /// Passed to OutputData.Calculate on each Calculate click.
        /// </summary>
        private bool _useDefaultParts = true;

        /// <summary>
        /// Computed results shown in spOutput. The constructor creates it from _inputData, and
        /// Clear resets its properties in place rather than replacing it.
        /// </summary>
        private OutputData _outputData;
        private Page _schematicPage = null;
        /// <summary>
        /// The single input object bound to spInput. Clear resets its properties instead of
        /// replacing the instance, so bindings and event subscriptions stay attached.
        /// </summary>
        private InputData _inputData = new InputData();

        public Page SchematicPage
        {
            get { return _schematicPage; }
            set { _schematicPage = value; }
        }

        public event RoutedEventHandler SchematicClick;

        /// <summary>
        /// Regulator type from the last Calculate click. The next click compares against it to
        /// decide which field animations to run.
        /// </summary>
        private OutputData.RegulatorType _currentRegType = OutputData.RegulatorType.NONE;

        public OutputData.RegulatorType CurrentRegType
        {
            get { return _currentRegType; }
            set { _currentRegType = value; }
        }

        public ParametersPage()
         {
            // InitializeComponent must run first, because the named elements used below do not
            // exist until it has run.
            InitializeComponent();

            // init ouput paramaters
            _outputData = new OutputData(ref _inputData);

            // bind input data
            spInput.DataContext = _inputData;

            // register event for change to inputParameters
            _inputData.PropertyChanged += _inputData_PropertyChanged;

            // register event for change to outputParameters
            _outputData.PropertyChanged += _outputData_PropertyChanged;

            // register event for UpDown Switch
            _inputData.UpDownSwitch += _inputData_UpDownSwitch;

            // The output panel is bound last, after the handlers are attached.
            spOutput.DataContext = _outputData;
         }

        /// <summary>
        /// Retargets the shared FadeIn or FadeOut storyboard to this control by its Name and starts
        /// it. The control therefore needs a Name in the page's name scope. Callers update the Tag
        /// themselves; this method does not.
        /// </summary>
        private void FadeControl(Control ctrl, bool inout)
        {
            if (inout)
            {
                Storyboard fadeIn = (Storyboard)this.FindResource("FadeIn");
                fadeIn.SetValue(Storyboard.TargetNameProperty, ctrl.Name);
                fadeIn.Begin();
            }
            else
            {
                Storyboard fadeOut = (Storyboard)this.FindResource("FadeOut");
                fadeOut.SetValue(Storyboard.TargetNameProperty, ctrl.Name);
                fadeOut.Begin();
            }
        }

        /// <summary>
        /// Same as the Control overload, for Border-like decorators such as the bg* highlight
        /// borders.
        /// </summary>
        private void FadeControl(Decorator ctrl, bool inout)
        {
            if (inout)
            {
                Storyboard fadeIn = (Storyboard)this.FindResource("FadeIn");
                fadeIn.SetValue(Storyboard.TargetNameProperty, ctrl.Name);
                fadeIn.Begin();
            }
            else
            {
                Storyboard fadeOut = (Storyboard)this.FindResource("FadeOut");
                fadeOut.SetValue(Storyboard.TargetNameProperty, ctrl.Name);
                fadeOut.Begin();
            }
        }

        /// <summary>
        /// Reads the fade state from Tag. Enum.Parse is case-insensitive, so Tag may hold either a
        /// Faded value or its name as text. Any other Tag content makes Enum.Parse throw.
        /// </summary>
        private bool IsFadedIn(Control ctrl)
        {
            if (ctrl.Tag == null)
            {
                ctrl.Tag = Faded.Unknown;
            } 
            if ((Faded)Enum.Parse(typeof(Faded), ctrl.Tag.ToString(), true) == Faded.In)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Decorator version of the Tag check used for the bg* borders.
        /// </summary>
        private bool IsFadedIn(Decorator ctrl)
        {
            if (ctrl.Tag == null)
            {
                ctrl.Tag = Faded.Unknown;
            }
            if ((Faded)Enum.Parse(typeof(Faded), ctrl.Tag.ToString(), true) == Faded.In)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Loads an image from the application's resources through a pack URI. resourcePath must
        /// start with "/", as in "/Assembly;component/Images/x.png". UriSource is valid only
        /// between BeginInit and EndInit.
        /// </summary>
        private BitmapImage GetImageResource(string resourcePath)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri("pack://application:,,," + resourcePath);
            bitmap.EndInit();
            return bitmap;
        }

        /// <summary>
        /// Resolves a localization key to a plain string once, at call time. Tooltip titles instead
        /// bind the LocTextExtension to TitleProperty.
        /// </summary>
        private string GetLocalizedValue(string resourcePath)
        {
            LocTextExtension locTx = new LocTextExtension(resourcePath);
            String localizedOut;
            locTx.ResolveLocalizedValue(out localizedOut);
            return localizedOut;
        }

        private void _inputData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InputData inputP = (InputData)sender;

            // Any input change makes shown results stale, so the "not valid" label fades in until
            // the next Calculate click hides it.
            if (!IsFadedIn(lblCalcNotValid))
            {
                FadeControl(lblCalcNotValid, true);
                lblCalcNotValid.Tag = Faded.In;
            }

            if (e.PropertyName == "Vinmax" || e.PropertyName == "Vinmin")
            {
                // Example: Vinmin 12 and Vinmax 9 sets this flag. Vinmin -5 and Vinmax 12 sets
                // minnegmaxpos instead. Vinmax above the IC's MaxVin sets maxterror.
                bool minbiggerthanmax = inputP.Vinmax < inputP.Vinmin;
                bool minnegmaxpos = inputP.Vinmin < 0 && inputP.Vinmax > 0;
                bool maxterror = inputP.Vinmax > inputP.SelectedICValue.MaxVin;

                if (minbiggerthanmax || minnegmaxpos || maxterror)
                {
                    FadeControl(bgVinMax, true);
                    FadeControl(bgVinMin, true);
                    // A single tooltip gathers one line for each failed rule. Trim removes the
                    // trailing newline.
                    RibbonToolTip tt = new RibbonToolTip();
                    tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/error_32.png");
                    string ttVinText = "";
                    LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:vinerror");
                    ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);

                    if (minbiggerthanmax)
                        ttVinText += GetLocalizedValue("MC34063_Universal_Calculator:Global:vminsvmax") + "\n";
                    if (minnegmaxpos)
                        ttVinText += GetLocalizedValue("MC34063_Universal_Calculator:Global:vminnegvmaxpos") + "\n";
                    if (maxterror)
                        ttVinText += GetLocalizedValue("MC34063_Universal_Calculator:Global:vintoobig1") + inputP.SelectedICValue.MaxVin.ToString() + "V" + GetLocalizedValue("MC34063_Universal_Calculator:Global:vintoobig2") + "\n";
                    tt.Description = ttVinText.Trim();

                    // Both Vin borders share the same tooltip object.
                    bgVinMin.ToolTip = bgVinMax.ToolTip = tt;

                    btnCalculate.IsEnabled = false;

                    bgVinMin.Tag = bgVinMax.Tag = Faded.In;
                }
                else if (IsFadedIn(bgVinMax) || IsFadedIn(bgVinMin))
                {
                    FadeControl(bgVinMax, false);
                    FadeControl(bgVinMin, false);
                    bgVinMin.ToolTip = bgVinMax.ToolTip = null;
                    // Only Vin has cleared here. Calculate stays disabled if the frequency error
                    // is shown, or if Vout is shown with the error brush. A Vout warning does not
                    // block it.
                    btnCalculate.IsEnabled = !IsFadedIn(bgFrequency) && !(IsFadedIn(bgVout) && bgVout.Background == this.FindResource("BGError"));
                    bgVinMax.Tag = bgVinMin.Tag = Faded.Out;
                }
            }

            if (e.PropertyName == "Vout" || e.PropertyName == "DiodeVf" || e.PropertyName == "Vinmax")
            {
                // True when Vin and Vout have opposite signs, which is the inverting case. It
                // decides which limit formula applies and whether an overrun is an error or only a
                // warning.
                bool inverterror = (inputP.Vinmin > 0 && inputP.Vout < 0) || (inputP.Vinmin < 0 && inputP.Vout > 0);
                // Inverting: the switch sees Vinmax + DiodeVf + |Vout|. For example, 12 + 0.4 + 30
                // = 42.4 is compared with MaxVQ. Otherwise Vout alone is compared with MaxVQ.
                bool toohigh = (inverterror) ? (inputP.Vinmax + inputP.DiodeVf + Math.Abs(inputP.Vout) > inputP.SelectedICValue.MaxVQ) : inputP.Vout > inputP.SelectedICValue.MaxVQ;
                // Only affects the wording and icon of the non-inverting warning.
                bool highvoltage = Math.Abs(inputP.Vout) > 60;
                if (toohigh)
                {                   
                    string ttVoutText = "";
                    RibbonToolTip tt = new RibbonToolTip();

                    if (inverterror)
                    {
                        // The error brush set here is what the other blocks compare against by
                        // reference with FindResource("BGError") when deciding whether Vout blocks
                        // Calculate.
                        bgVout.Background = (Brush)this.FindResource("BGError");
                        btnCalculate.IsEnabled = false;
                        LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:vouterror");
                        ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);
                        tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/error_32.png");
                        ttVoutText += GetLocalizedValue("MC34063_Universal_Calculator:Global:voutinvtohigh1") + inputP.SelectedICValue.MaxVQ.ToString() + "V" + GetLocalizedValue("MC34063_Universal_Calculator:Global:voutinvtohigh2") + "\n";
                    }
                    else
                    {
                        bgVout.Background = (Brush)this.FindResource("BGWarning");
                        LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:voutwarning");
                        ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);
                        if (highvoltage)
                        {
                            tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/highvoltage_32.png");
                            // The leading blank lines are removed by Trim when the description is
                            // set.
                            ttVoutText += "\n\n" + GetLocalizedValue("MC34063_Universal_Calculator:Global:dangerousVoltageWarning") + "\n\n";
                        }
                        else
                            tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/warning_32.png");
                        // A warning alone leaves Calculate enabled unless a Vin or frequency error
                        // is still shown.
                        btnCalculate.IsEnabled = !IsFadedIn(bgVinMax) && !IsFadedIn(bgFrequency);
                        ttVoutText += GetLocalizedValue("MC34063_Universal_Calculator:Global:voltageNoInternalQ") + "\n";
                    }

                    tt.Description = ttVoutText.Trim();
                    bgVout.ToolTip = tt;

                    FadeControl(bgVout, true);
                    bgVout.Tag = Faded.In;
                }
                else if (IsFadedIn(bgVout))
                {
                    FadeControl(bgVout, false);
                    bgVout.ToolTip = null;
                    bgVout.Tag = Faded.Out;
                    // With Vout cleared, only a Vin or frequency error can keep Calculate
                    // disabled.
                    btnCalculate.IsEnabled = !IsFadedIn(bgVinMax) && !IsFadedIn(bgFrequency);
                }                
            }

            if (e.PropertyName == "Fmax" || e.PropertyName == "Frequency")
            {
                // A plain comparison of the chosen switching frequency with the Fmax input.
                bool toohigh = inputP.Frequency > inputP.Fmax;

                if (toohigh)
                {
                    // Unlike the other blocks, the fade-in runs on each matching change while the
                    // error persists, not just on the first one.
                    FadeControl(bgFrequency, true);
                    RibbonToolTip tt = new RibbonToolTip();
                    tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/error_32.png");
                    string ttFrequText = "";
                    LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:frequencyerror");
                    ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);

                    ttFrequText += GetLocalizedValue("MC34063_Universal_Calculator:Global:frequencytoohigh1") + inputP.Fmax.ToString() + "Hz" + GetLocalizedValue("MC34063_Universal_Calculator:Global:frequencytoohigh2") + "\n";
                    tt.Description = ttFrequText.Trim();
                    btnCalculate.IsEnabled = false;

                    bgFrequency.ToolTip = tt;
                    bgFrequency.Tag = Faded.In;
                }
                else if (IsFadedIn(bgFrequency))
                {
                    FadeControl(bgFrequency, false);
                    bgFrequency.Tag = Faded.Out;
                    bgFrequency.ToolTip = null;
                    // The frequency error has cleared, so re-enable unless Vin is flagged or Vout
                    // is shown with the error brush.
                    btnCalculate.IsEnabled = !IsFadedIn(bgVinMax) && !(IsFadedIn(bgVout) && bgVout.Background == this.FindResource("BGError"));
                }
            }

            if (e.PropertyName == "IDiv" || e.PropertyName == "Ioutmax")
            {
                // IDiv is scaled by 1e-6 and compared with 1% of Ioutmax. For example, IDiv 1000
                // gives 0.001, which against Ioutmax 0.05 is a ratio of 0.02 > 0.01, so it is too
                // high.
                bool toohighIDiv = ((inputP.IDiv * 1E-6) / inputP.Ioutmax) > 0.01;
                // Too low below 100 in IDiv's own units. When both rules fail, the title shows
                // only the too-high text.
                bool toolowIDiv = inputP.IDiv < 100;

                // IDiv problems are warnings only, so btnCalculate is not touched in this block.
                if (toohighIDiv || toolowIDiv)
                {
                    FadeControl(bgIdiv, true);

                    RibbonToolTip tt = new RibbonToolTip();
                    tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/warning_32.png");

                    string ttIDivText = "";

                    if (toohighIDiv)
                    {
                        LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:idivwarninghigh");
                        ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);
                    }
                    else
                    {
                        LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:idivwarninglow");
                        ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);
                    }

                    ttIDivText += GetLocalizedValue("MC34063_Universal_Calculator:Global:idivwarningcomment") + "\n";

                    tt.Description = ttIDivText.Trim();

                    bgIdiv.ToolTip = tt;
                    bgIdiv.Tag = Faded.In;
                }
                else
                {
                    if (IsFadedIn(bgIdiv))
                    {
                        FadeControl(bgIdiv, false);
                        bgIdiv.Tag = Faded.Out;
                        bgIdiv.ToolTip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Checks computed results after OutputData raises PropertyChanged. Both checks are
        /// warnings that only highlight the field; they never change btnCalculate.
        /// </summary>
        private void _outputData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OutputData outputP = (OutputData)sender;

            if (e.PropertyName == "Ipeak")
            {
                // Abs covers negative peak currents, for example in the inverting case. The limit
                // comes from the IC selected in the input data.
                if (Math.Abs(outputP.Ipeak) > this._inputData.SelectedICValue.MaxIsw)
                {
                    FadeControl(bgIpeak, true);
                    RibbonToolTip tt = new RibbonToolTip();
                    tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/warning_32.png");
                    string ttText = "";
                    LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:ipeaktoohigh");
                    ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);

                    ttText += GetLocalizedValue("MC34063_Universal_Calculator:Global:ipeaktoohighcomment") + "\n";
                    tt.Description = ttText.Trim();

                    bgIpeak.ToolTip = tt;
                    bgIpeak.Tag = Faded.In;
                }
                else
                {
                    if (IsFadedIn(bgIpeak))
                    {
                        FadeControl(bgIpeak, false);
                        bgIpeak.Tag = Faded.Out;
                        bgIpeak.ToolTip = null;
                    }
                }
            }

            if (e.PropertyName == "MaxESR")
            {
                // A maximum ESR below 0.001 is flagged as impractically low.
                if (outputP.MaxESR < 0.001)
                {
                    FadeControl(bgMaxESR, true);
                    RibbonToolTip tt = new RibbonToolTip();
                    tt.ImageSource = GetImageResource("/MC34063_Universal_Calculator;component/Images/warning_32.png");
                    string ttText = "";
                    LocTextExtension ttTitle = new LocTextExtension("MC34063_Universal_Calculator:Global:maxesrtoolow");
                    ttTitle.SetBinding(tt, RibbonToolTip.TitleProperty);

                    ttText += GetLocalizedValue("MC34063_Universal_Calculator:Global:maxesrcomment") + "\n";
                    tt.Description = ttText.Trim();

                    bgMaxESR.ToolTip = tt;
                    bgMaxESR.Tag = Faded.In;
                }
                else
                {
                    if (IsFadedIn(bgMaxESR))
                    {
                        FadeControl(bgMaxESR, false);
                        bgMaxESR.Tag = Faded.Out;
                        bgMaxESR.ToolTip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the second Vsat and diode Vf fields used by the up-down topology.
        /// Slide-in runs only once while the fields are out. Slide-out runs on every false event,
        /// whatever the current state.
        /// </summary>
        private void _inputData_UpDownSwitch(object sender, bool isUpDown)
        {
            if (isUpDown)
            {
                if (!_updownSliderOut)
                {
                    Storyboard slideVsat2 = (Storyboard)this.FindResource("SlideVsat2In");
                    slideVsat2.Begin();
                    Storyboard slideDiode2Vf = (Storyboard)this.FindResource("SlideDiode2VfIn");
                    slideDiode2Vf.Begin();
                    _updownSliderOut = true;
                }
            }
            else
            {
                Storyboard slideVsat2 = (Storyboard)this.FindResource("SlideVsat2Out");
                slideVsat2.Begin();
                Storyboard slideDiode2Vf = (Storyboard)this.FindResource("SlideDiode2VfOut");
                slideDiode2Vf.Begin();
                _updownSliderOut = false;
            }
        }

        
        /// <summary>
        /// Changing the setting marks the shown results stale, in the same way an input change
        /// does. The value takes effect on the next Calculate click.
        /// </summary>
        public bool UseDefaultParts
        {
            get { return _useDefaultParts; }
            set
            {
                _useDefaultParts = value;
                if (!IsFadedIn(lblCalcNotValid))
                {
                    FadeControl(lblCalcNotValid, true);
                    lblCalcNotValid.Tag = Faded.In;
                }
            }
        }

        /// <summary>
        /// Runs the calculation and moves the page to the new topology. The previous type decides
        /// which field animations run: Rdriver is shown only for UP, and RBias only for UP_DOWN.
        /// </summary>
        private void btnCalculate_Click(object sender, RoutedEventArgs e)
        {
            // hide the not valid message
            if (IsFadedIn(lblCalcNotValid))
            {
                FadeControl(lblCalcNotValid, false);
                lblCalcNotValid.Tag = Faded.Out;
            }

            OutputData.RegulatorType oldRegType = _currentRegType;
            // Calculate receives the same input object the page is bound to. Its return value
            // replaces the stored type even when it is NONE.
            _currentRegType = _outputData.Calculate(_inputData, _useDefaultParts);

            switch (_currentRegType)
            {
                // NONE leaves the fields and the schematic as they are, but _currentRegType now
                // holds NONE for the next comparison.
                case OutputData.RegulatorType.NONE:
                    break;

                case OutputData.RegulatorType.UP:
                    if (oldRegType != OutputData.RegulatorType.UP)
                    {
                        Storyboard slideRdriver = (Storyboard)this.FindResource("SlideRdriverIn");
                        slideRdriver.Begin();
                    }
                    
                    if (oldRegType == OutputData.RegulatorType.UP_DOWN)
                    {
                     
                        Storyboard slideRBias = (Storyboard)this.FindResource("SlideRBiasOut");
                        slideRBias.Begin();
                    }


                    Storyboard slideRdriver2 = (Storyboard)this.FindResource("SlideRdriverIn");
                    slideRdriver2.Begin();

                   
                    // Each calculation creates a new schematic page that shares the page's input
                    // and output objects. SchematicPage exposes it to other code.
                    _schematicPage = new MC34063A_StepUp_Page(_outputData, _inputData);
                    schematicFrame.Navigate(_schematicPage);                      
                    break;

                case OutputData.RegulatorType.DOWN:
                    if (oldRegType == OutputData.RegulatorType.UP)
                    {
                        Storyboard slideRdriver1 = (Storyboard)this.FindResource("SlideRdriverOut");
                        slideRdriver1.Begin();                       
                    }

                    if (oldRegType == OutputData.RegulatorType.UP_DOWN)
                    {

                        Storyboard slideRBias = (Storyboard)this.FindResource("SlideRBiasOut");
                        slideRBias.Begin();
                    }
                    _schematicPage = new MC34063A_StepDown_Page(_outputData, _inputData);
                    schematicFrame.Navigate(_schematicPage);
                    break;

                case OutputData.RegulatorType.INVERT:                    
                    if (oldRegType == OutputData.RegulatorType.UP)
                    {
                        Storyboard slideRdriver1 = (Storyboard)this.FindResource("SlideRdriverOut");
                        slideRdriver1.Begin();                        
                    }

                    if (oldRegType == OutputData.RegulatorType.UP_DOWN)
                    {

                        Storyboard slideRBias = (Storyboard)this.FindResource("SlideRBiasOut");
                        slideRBias.Begin();
                    }
                    _schematicPage = new MC34063A_Invert_Page(_outputData, _inputData);
                    schematicFrame.Navigate(_schematicPage);
                    break;

                case OutputData.RegulatorType.UP_DOWN:
                    if (oldRegType == OutputData.RegulatorType.UP)
                    {
                        
                        Storyboard slideRdriver1 = (Storyboard)this.FindResource("SlideRdriverOut");
                        slideRdriver1.Begin();
                    }
                    // Coming from any type other than UP_DOWN, the RBias field is slid in. A
                    // repeat UP_DOWN calculation leaves it in place.
                    if (oldRegType != OutputData.RegulatorType.UP_DOWN)
                    {
                        Storyboard slideRBias = (Storyboard)this.FindResource("SlideRBiasIn");
                        slideRBias.Begin();
                    }
                    _schematicPage = new MC34063A_StepUpDown_Page(_outputData, _inputData);
                    schematicFrame.Navigate(_schematicPage);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Forwards left-button presses on the schematic as SchematicClick, with this page as the
        /// sender, when a handler is attached.
        /// </summary>
        private void schematicFrame_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && SchematicClick != null)
            {
                SchematicClick(this, new RoutedEventArgs());
            }
        }

        public void UpdateSchematicFrame()
        {
            // Reloads the frame's current content, for example after the shared data changed.
            schematicFrame.Refresh();
        }

        /// <summary>
        /// Resets inputs and results to the values of freshly constructed objects, keeping the same
        /// instances so bindings and handlers stay attached.
        /// </summary>
        public void Clear()
        {
            // componentvalues and outputparameters
            OutputData tempOutput = new OutputData();
            // The OutputData() constructor used above does not take the input, so tempOutput is
            // only a source of default values.
            InputData tempInput = new InputData();

            // Copies each public property from a fresh InputData. Read-only properties, arrays,
            // and types whose name contains "Collection" (such as ObservableCollection`1) are
            // skipped. Setters that raise PropertyChanged will run the validation handlers above.
            foreach (System.Reflection.PropertyInfo pInfoInput in typeof(InputData).GetProperties())
            {
                if (pInfoInput.CanWrite && !pInfoInput.PropertyType.IsArray && !pInfoInput.PropertyType.Name.ToUpper().Contains("COLLECTION"))
                    pInfoInput.SetValue(_inputData, pInfoInput.GetValue(tempInput, null), null);
            }           

            // Same reflection copy for results, taking defaults from tempOutput.
            foreach (System.Reflection.PropertyInfo pInfoOutput in typeof(OutputData).GetProperties())
            {
                if (pInfoOutput.CanWrite && !pInfoOutput.PropertyType.IsArray && !pInfoOutput.PropertyType.Name.ToUpper().Contains("COLLECTION"))
                    pInfoOutput.SetValue(_outputData, pInfoOutput.GetValue(tempOutput, null), null);
            }
            
            // Only the MaxESR warning is cleared explicitly here. The fade-out runs even if the
            // border was not faded in.
            FadeControl(bgMaxESR, false);
            bgMaxESR.Tag = Faded.Out;
            bgMaxESR.ToolTip = null;

        }
    }
}
