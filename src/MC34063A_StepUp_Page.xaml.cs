/*
 * Shows the part values of a step-up converter design on a WPF page. Each property raises
 * PropertyChanged when it is set, so listeners see every change. A mouse press anywhere on the
 * page is passed on as the page's own Click event. The data constructor first runs the
 * parameterless one, which builds the visual tree and sets Cin, and then copies the other values
 * from the calculation's input and output objects.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
//
using WPFLocalizeExtension.Engine;

namespace MC34063_Universal_Calculator
{
  /// <summary>
  /// Interaction logic for MC34063A_StepUp_Page.xaml
  /// </summary>
  public partial class MC34063A_StepUp_Page: Page, INotifyPropertyChanged
  {
    private Double _Vin;
    private Double _Vout;
    private Double _Rsc;
    private Double _Rdriver;
    private Double _L;
    private Double _Cin;
    private Double _Cout;
    private Double _Ct;
    private String _D;
    private Double _R1;
    private Double _R2;
        
    public Double Vin
    {
      get { return _Vin; }
      set 
      {
        _Vin = value;
        OnPropertyChanged("Vin");
      }
    }
    public Double Vout
    {
      get { return _Vout; }
      set 
      {
        _Vout = value;
        OnPropertyChanged("Vout");
      }
    }
    public Double Rsc
    {
      get { return _Rsc; }
      set 
      { 
        _Rsc = value;
        OnPropertyChanged("Rsc");
      }
    }
    public Double Rdriver
    {
      get { return _Rdriver; }
      set 
      { 
        _Rdriver = value;
        OnPropertyChanged("Rdriver");
      }
    }
    public Double L
    {
      get { return _L; }
      set 
      { 
        _L = value;
        OnPropertyChanged("L");
      }
    }
    public Double Cin
    {
      get { return _Cin; }
      set 
      { 
        _Cin = value;
        OnPropertyChanged("Cin");
      }
    }
    public Double Cout
    {
      get { return _Cout; }
      set
      { 
        _Cout = value;
        OnPropertyChanged("Cout");
      }
    }
    public Double Ct
    {
      get { return _Ct; }
      set 
      { 
        _Ct = value;
        OnPropertyChanged("Ct");
      }
    }
    public String D
    {
      get { return _D; }
      set 
      { 
        _D = value;
        OnPropertyChanged("D");
      }
    }
    public Double R1
    {
      get { return _R1; }
      set 
      { 
        _R1 = value;
        OnPropertyChanged("R1");
      }
    }
    public Double R2
    {
      get { return _R2; }
      set 
      { 
        _R2 = value;
        OnPropertyChanged("R2");
      }
    }

    public MC34063A_StepUp_Page(OutputData outData, InputData inpData)
      : this()
    {
      // Shows the middle of the input range rather than either limit: Vinmin 9 and Vinmax 15 give
      // Vin 12.
      Vin = (inpData.Vinmax + inpData.Vinmin) / 2;
      Vout = outData.Vout;
      Rsc = outData.Rsc;
      Rdriver = outData.Rdriver;
      L = outData.L;
      // D holds only the name of the selected diode, so it is a String while the other values are
      // Double.
      D = inpData.SelectedDiodeValue.Name;
      Ct = outData.Ct;
      Cout = outData.Co;
      R1 = outData.R1;
      R2 = outData.R2;
    }

    public MC34063A_StepUp_Page()
    {
      InitializeComponent();
      // Cin is not taken from the output data, so it stays at 100 with either constructor until
      // someone sets it.
      Cin = 100;
    }

    #region INotifyPropertyChanged Member

    protected void OnPropertyChanged(String propertyName)
    {
      // With no subscribers the event field is null, and a change then simply goes unreported.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Click-event
    /// <summary>
    /// Raised with the original mouse arguments from Page_MouseDown. MainWindow listens to it to
    /// switch back from the schematic view.
    /// </summary>
    public event System.Windows.Input.MouseButtonEventHandler Click;

    protected void OnClick(System.Windows.Input.MouseButtonEventArgs e)
    {
      if (Click != null)
        Click(this, e);
    }

    #endregion

    private void Page_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      OnClick(e);
    }
  }
}
