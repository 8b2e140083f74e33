// Stand-in for the WPFLocalizeExtension package, which the package registry does not serve: only
// the members that MC34063 Universal Calculator calls. Texts are read for real from the embedded
// resources of the assembly a key names, in LocalizeDictionary's culture.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace WPFLocalizeExtension.Engine
{
    /// <summary>
    /// Holds the culture in which every LocText resolves; texts already shown follow a change.
    /// </summary>
    public class LocalizeDictionary
    {
        private static readonly LocalizeDictionary _instance = new LocalizeDictionary();
        private CultureInfo _culture;

        public static LocalizeDictionary Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The current UI culture while none is set.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture ?? CultureInfo.CurrentUICulture; }
            set
            {
                _culture = value;
                if (CultureChanged != null)
                    CultureChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler CultureChanged;
    }
}

namespace WPFLocalizeExtension.Extensions
{
    using WPFLocalizeExtension.Engine;

    /// <summary>
    /// A localized text, keyed "Assembly:Dictionary:Key"; in XAML {lex:LocText Assembly:Dictionary:Key}.
    /// </summary>
    public class LocTextExtension : MarkupExtension, INotifyPropertyChanged
    {
        private static readonly Dictionary<string, ResourceManager> _managers = new Dictionary<string, ResourceManager>();
        private readonly string _key;
        private bool _followsCulture;

        public LocTextExtension(string key)
        {
            _key = key;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The text in the current culture; the source of the bindings made below.
        /// </summary>
        public string Value
        {
            get
            {
                string value;
                ResolveLocalizedValue(out value);
                return value;
            }
        }

        /// <summary>
        /// Looks the key up in the named assembly's resources whose name ends in ".Dictionary.resources";
        /// null when the assembly, the dictionary or the key is not there.
        /// </summary>
        public void ResolveLocalizedValue(out string resolvedValue)
        {
            resolvedValue = null;
            string[] parts = _key.Split(':');
            if (parts.Length != 3)
                return;

            ResourceManager manager;
            lock (_managers)
            {
                if (!_managers.TryGetValue(parts[0] + ":" + parts[1], out manager))
                {
                    var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == parts[0]);
                    string resource = assembly == null ? null
                        : assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + parts[1] + ".resources"));
                    if (resource != null)
                        manager = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
                    _managers[parts[0] + ":" + parts[1]] = manager;
                }
            }
            if (manager != null)
                resolvedValue = manager.GetString(parts[2], LocalizeDictionary.Instance.Culture);
        }

        /// <summary>
        /// Binds the property to this text, so that it follows a change of culture.
        /// </summary>
        public void SetBinding(DependencyObject targetObject, DependencyProperty targetProperty)
        {
            BindingOperations.SetBinding(targetObject, targetProperty, CreateBinding());
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return CreateBinding().ProvideValue(serviceProvider);
        }

        private Binding CreateBinding()
        {
            if (!_followsCulture)
            {
                _followsCulture = true;
                LocalizeDictionary.Instance.CultureChanged += (sender, e) =>
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                };
            }
            return new Binding("Value") { Source = this, Mode = BindingMode.OneWay };
        }
    }
}
