/*
 * Registers, at startup, one class-wide GotFocus handler so every TextBox selects its whole text
 * when focused. It also sets the localization culture to the user's current UI culture.
 */
using System.Windows;
using WPFLocalizeExtension.Engine;
using System.Globalization;
using System.Windows.Controls;

namespace MC34063_Universal_Calculator
{
    public partial class App : Application
    {
        #region Methods
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            EventManager.RegisterClassHandler(typeof(TextBox), UIElement.GotFocusEvent,
                     new RoutedEventHandler(TextBox_GotFocus));

            LocalizeDictionary.Instance.Culture = CultureInfo.CurrentUICulture;
        }

        void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }
        #endregion
    }
}
