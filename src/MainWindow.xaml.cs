/*
 * Hosts the main frame and switches it between the parameters page and the schematic page that
 * this page provides. Window_Loaded creates the single ParametersPage, so the menu handlers that
 * use _paramsPage rely on it having run first. Showing the schematic hooks the schematic page's
 * Click back to this window, and _viewerState then lets a click on the schematic return to the
 * calculation view. A change of the system locale is pushed to the thread cultures and to the
 * localization dictionary.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
//
using WPFLocalizeExtension.Engine;

namespace MC34063_Universal_Calculator
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    #region Member
    ParametersPage _paramsPage;
    private enum ViewerState { Calculation, Schematic };
    private ViewerState _viewerState;
    #endregion

    public MainWindow()
    {
      InitializeComponent();

      // Change the language when the windows language has been changed
      Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);
    }

    private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
    {
      if (e.Category == Microsoft.Win32.UserPreferenceCategory.Locale)
      {
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
        // Setting the dictionary's culture is what makes the localization extension switch its
        // texts to the new UI culture.
        LocalizeDictionary.Instance.Culture = System.Globalization.CultureInfo.CurrentUICulture;
      }
    }

    #region MenuItem-Events
    private void MenuItem_Exit_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }
    private void CommandBinding_New_Executed(object sender, ExecutedRoutedEventArgs e)
    {
      _paramsPage.Clear();
    }
    private void MenuItem_Help_Info_Click(object sender, RoutedEventArgs e)
    {
      // Passing this window makes it the owner of the dialog, and ShowDialog blocks until the box
      // is closed.
      MC34063_Universal_Calculator_AboutBox aboutBox = new MC34063_Universal_Calculator_AboutBox(this);
      aboutBox.ShowDialog();
    }
    #endregion MenuItem-Events

    #region Frame_Events
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // Created once and reused for every later navigation, so the same page instance and its
      // entries come back when the view is switched.
      _paramsPage = new ParametersPage();
      _paramsPage.SchematicClick += new RoutedEventHandler(MenuItem_Ansicht_Schaltung_Click);
      // The check mark starts from the page's setting, and MenuItem_UseDefaultParts_Click then
      // keeps the page in step with it.
      Menu_Options_UseDefaultParts.IsChecked = _paramsPage.UseDefaultParts;
      mainFrame.Navigate(_paramsPage);
      this.Visibility = System.Windows.Visibility.Visible;
    }
    #endregion

    private void MenuItem_Ansicht_Berechnung_Click(object sender, RoutedEventArgs e)
    {
      mainFrame.Navigate(_paramsPage);
      MenuItemAnsichtSchaltung.IsChecked = false;
      _paramsPage.UpdateSchematicFrame();
      _viewerState = ViewerState.Calculation;
    }

    private void MenuItem_UseDefaultParts_Click(object sender, RoutedEventArgs e)
    {
      _paramsPage.UseDefaultParts = Menu_Options_UseDefaultParts.IsChecked;
    }

    private void MenuItem_Ansicht_Schaltung_Click(object sender, RoutedEventArgs e)
    {
      // If the page has no schematic yet, nothing changes: not the view, the check marks or
      // _viewerState.
      if (_paramsPage.SchematicPage != null)
      {
        // The size is saved before navigating and set again afterwards, so the window keeps its
        // size when the schematic page is shown.
        Size oldSize = new Size(ActualWidth, ActualHeight);
        switch (_paramsPage.CurrentRegType)
        {
          case OutputData.RegulatorType.UP:
            // The handler is removed before it is added again, which keeps one subscription, so
            // repeated switches do not run SchematicClick several times per click. Each case casts
            // to the page type that matches the regulator type.
            try
            {
              ((MC34063A_StepUp_Page)_paramsPage.SchematicPage).Click -= this.SchematicClick;
            }
            catch (Exception)
            {
              //Nothing to do
            }
            ((MC34063A_StepUp_Page)_paramsPage.SchematicPage).Click += this.SchematicClick;
            mainFrame.Navigate(_paramsPage.SchematicPage);
            break;
          case OutputData.RegulatorType.DOWN:
            try
            {
              ((MC34063A_StepDown_Page)_paramsPage.SchematicPage).Click -= this.SchematicClick;
            }
            catch (Exception)
            {
              //Nothing to do
            }
            ((MC34063A_StepDown_Page)_paramsPage.SchematicPage).Click += this.SchematicClick;
            mainFrame.Navigate(_paramsPage.SchematicPage);
            break;
          case OutputData.RegulatorType.INVERT:
            try
            {
              ((MC34063A_Invert_Page)_paramsPage.SchematicPage).Click -= this.SchematicClick;
            }
            catch (Exception)
            {
              //Nothing to do
            }
            ((MC34063A_Invert_Page)_paramsPage.SchematicPage).Click += this.SchematicClick;
            mainFrame.Navigate(_paramsPage.SchematicPage);
            break;
          case OutputData.RegulatorType.UP_DOWN:
            try
            {
              ((MC34063A_StepUpDown_Page)_paramsPage.SchematicPage).Click -= this.SchematicClick;
            }
            catch (Exception)
            {
              //Nothing to do
            }
            ((MC34063A_StepUpDown_Page)_paramsPage.SchematicPage).Click += this.SchematicClick;
            mainFrame.Navigate(_paramsPage.SchematicPage);
            break;
          default:
            // An unknown regulator type leaves the view, the size and the menu state as they were.
            return;
        }
        this.Height = oldSize.Height;
        this.Width = oldSize.Width;
        MenuItemAnsichtBerechnung.IsChecked = false;
        if (MenuItemAnsichtSchaltung.IsChecked == false)
          MenuItemAnsichtSchaltung.IsChecked = true;
        _viewerState = ViewerState.Schematic;
      }
    }

    private void SchematicClick(object sender, MouseButtonEventArgs e)
    {
      // Clicks are ignored unless the schematic is showing. Otherwise the handler returns to the
      // calculation view through the same code as its menu item.
      if(_viewerState == ViewerState.Schematic)
        MenuItem_Ansicht_Berechnung_Click(sender, new RoutedEventArgs());
    }
  }
}
