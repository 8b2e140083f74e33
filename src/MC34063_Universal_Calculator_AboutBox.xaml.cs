using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Text.RegularExpressions;
using Microsoft.Win32;
//
using WPFLocalizeExtension.Engine;

namespace MC34063_Universal_Calculator
{
	/// <summary>
  /// Summary description for MC34063_Universal_Calculator_AboutBox.
  /// </summary>
  public partial class MC34063_Universal_Calculator_AboutBox : System.Windows.Window
  {
    #region Members
    private XmlDocument xmlDoc;
    #endregion

    #region Constructors

    protected MC34063_Universal_Calculator_AboutBox()
    {
      this.InitializeComponent();
    }

    public MC34063_Universal_Calculator_AboutBox(Window parent) : this()
    {
      this.Owner = parent;
    }

    #endregion

    /// <summary>
    /// Opens the link in the default handler and marks the event handled; an empty or missing URI
    /// is left unhandled.
    /// </summary>
    private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      if(null != e.Uri && !string.IsNullOrEmpty(e.Uri.OriginalString))
      {
        string link = e.Uri.AbsoluteUri;
        ProcessStartInfo psi = new ProcessStartInfo(link);
        Process.Start(psi);

        e.Handled = true;
      }
    }

    #region MC34063 Universal Calculator_AboutBox Members

    /// <summary>
    /// Falls back to the executable name without extension when neither the assembly attribute nor
    /// the XML resource gives a title.
    /// </summary>
    public string ProductTitle
    {
      get
      {
        string result = CalculatePropertyValue<AssemblyTitleAttribute>(propertyNameTitle, xPathTitle);

        // If there was nothing in the custom attributes, use the name of the executable without the extension
        if(string.IsNullOrEmpty(result))
        {
          result = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        return result;
      }
    }

    /// <summary>
    /// The assembly version takes precedence; the XML resource is read only when no version object
    /// is returned.
    /// </summary>
    public string Version
    {
      get
      {
        string result = string.Empty;

        // try to get the version from the executing assembly, using reflection
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        if (null != version)
        {
            result = version.ToString();
        }
        else
        {
            // if we can't get the assembly version (this is only, really, for safety), 
            // get the version from the resource strings
            result = GetLogicalResourceString(xPathVersion);
        }


        return result;
      }
    }

    public string Description
    {
      get
      {
        return CalculatePropertyValue<AssemblyDescriptionAttribute>(propertyNameDescription, xPathDescription);
      }
    }

    public string Product
    {
      get
      {
        return CalculatePropertyValue<AssemblyProductAttribute>(propertyNameProduct, xPathProduct);
      }
    }

    public string Copyright
    {
      get
      {
        return CalculatePropertyValue<AssemblyCopyrightAttribute>(propertyNameCopyright, xPathCopyright);
      }
    }

    public string Company
    {
      get
      {
        return CalculatePropertyValue<AssemblyCompanyAttribute>(propertyNameCompany, xPathCompany);
      }
    }

    public string LinkText
    {
      get
      {
        return GetLogicalResourceString(xPathLink);
      }
    }

    public string LinkUri
    {
      get
      {
        return GetLogicalResourceString(xPathLinkUri);
      }
    }

    //! Finds the value of the specified property. First it searches the assembly attributes, 
    //! and if it cannot find the property value there, it gets the value from the resource.
    private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
    {
      string result = string.Empty;

      // Get the custom assembly attributes
      object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
      
      // If there are any attributes of the specified type retrieve the value of the requested property
      if(attributes.Length > 0)
      {
        // Use the first attribute
        T attribute = (T)attributes[0];

        // Get the property object
        PropertyInfo propertyInfo = attribute.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

        // Get the value of the property
        if(null != propertyInfo)
        {
          object attributeValue = propertyInfo.GetValue(attributes[0], null);
          // A non-string property value yields null here, and null is not caught by the empty
          // check below, so the resource fallback is skipped.
          result = attributeValue as string;
        }
      }

      // If there's nothing in the assembly attributes, search the object's resource
      if(result == string.Empty)
      {
        result = GetLogicalResourceString(xpathQuery);
      }

      return result;
    }

    #endregion

    #region Protected Members

    /// <summary>
    /// The root node of the hidden Xml that this control uses internally to store its own 
    /// logical resources.
    /// </summary>
    protected virtual XmlDocument ResourceXmlDocument
    {
      get
      {
        if(null == xmlDoc)
        {
          // Attempt to load the resource document
          XmlDataProvider provider = this.TryFindResource("aboutProvider") as XmlDataProvider;

          if(null != provider)
          {
            xmlDoc = provider.Document;
          }
        }

        return xmlDoc;
      }
    }

    /// <summary>
    /// Helper function to extract information from the hidden xml in the control's
    /// logical resources.
    /// </summary>
    /// <param name="xpathQuery">The path from the root node to the node that you want
    /// to retrieve.</param>
    /// <returns></returns>
    protected virtual string GetLogicalResourceString(string xpathQuery)
    {
      string returnValue = string.Empty;
      XmlDocument doc = ResourceXmlDocument;
      
      if(null != doc)
      {
        XmlNode resourceNode = doc.SelectSingleNode(xpathQuery);

        if(null != resourceNode)
        {
          if(resourceNode is XmlAttribute)
          {
            returnValue = resourceNode.Value;
          }
          else
          {
            returnValue = resourceNode.InnerText;
          }
        }
      }

      return returnValue;
    }

    #endregion

    #region Privates

    /// <summary>
    /// Reads the browser command registered for http (for the current user, else for the machine)
    /// and starts it directly with the donation address in place of %1.
    /// </summary>
    private void btnDonate_Click(object sender, RoutedEventArgs e)
    {
      String browserCommand;
      using (RegistryKey command = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
      {
        browserCommand = command.GetValue(null).ToString() + " ";
      }
      // Splits the command line into tokens, each optionally quoted; the trailing space added
      // above lets the last token match.
      Match match = Regex.Match(browserCommand, "(?<quote>[\"]?)(?<param>(?:\\k<quote>{2}|[^\"]+)*)\\k<quote>[ ]+");
      String browser = match.Value.Trim(new char[] { ' ', '\\', '"' });
      String parameter = "";
      // Every token after the first is rejoined as the argument string, so any %1 placeholder
      // among them is kept for replacement.
      while (String.Empty != (match = match.NextMatch()).Value)
      {
        parameter = parameter + match.Value + " ";
      }
      parameter = parameter.Replace(@"%1", "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
      Process.Start(browser, parameter);
    }

    #endregion

    #region Constants

    // Constants to read the Property Element from the resource
    private const string propertyNameTitle = "Title";
    private const string propertyNameDescription = "Description";
    private const string propertyNameProduct = "Product";
    private const string propertyNameCopyright = "Copyright";
    private const string propertyNameCompany = "Company";
    
    // Xpath queries to retrieve the element with the requested information
    private const string xPathRoot = "ApplicationInfo/";
    private const string xPathTitle = "ApplicationInfo/Title";
    private const string xPathVersion = "ApplicationInfo/Version";
    private const string xPathDescription = "ApplicationInfo/Description";
    private const string xPathProduct = "ApplicationInfo/Product";
    private const string xPathCopyright = "ApplicationInfo/Copyright";
    private const string xPathCompany = "ApplicationInfo/Company";
    private const string xPathLink = "ApplicationInfo/Link";
    private const string xPathLinkUri = "ApplicationInfo/Link/@Uri";

    #endregion
  }
}
