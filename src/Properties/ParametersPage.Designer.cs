namespace MC34063_Universal_Calculator.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ParametersPage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ParametersPage() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MC34063_Universal_Calculator.Properties.ParametersPage", typeof(ParametersPage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnen ähnelt.
        /// </summary>
        public static string Berechnen {
            get {
                return ResourceManager.GetString("Berechnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnungsergebnisse ähnelt.
        /// </summary>
        public static string Berechnungsergebnisse {
            get {
                return ResourceManager.GetString("Berechnungsergebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Co ähnelt.
        /// </summary>
        public static string Co {
            get {
                return ResourceManager.GetString("Co", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ct ähnelt.
        /// </summary>
        public static string Ct {
            get {
                return ResourceManager.GetString("Ct", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Berechnung ist nicht aktuell ähnelt.
        /// </summary>
        public static string DieBerechnungIstNichtAktuell {
            get {
                return ResourceManager.GetString("DieBerechnungIstNichtAktuell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dimensionierung ähnelt.
        /// </summary>
        public static string Dimensionierung {
            get {
                return ResourceManager.GetString("Dimensionierung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diode2Vf ähnelt.
        /// </summary>
        public static string Diode2Vf {
            get {
                return ResourceManager.GetString("Diode2Vf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DiodeVf ähnelt.
        /// </summary>
        public static string DiodeVf {
            get {
                return ResourceManager.GetString("DiodeVf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DutyCycle ähnelt.
        /// </summary>
        public static string DutyCycle {
            get {
                return ResourceManager.GetString("DutyCycle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fmax ähnelt.
        /// </summary>
        public static string Fmax {
            get {
                return ResourceManager.GetString("Fmax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FrequenzMax ähnelt.
        /// </summary>
        public static string FrequenzMax {
            get {
                return ResourceManager.GetString("FrequenzMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ICTyp ähnelt.
        /// </summary>
        public static string ICTyp {
            get {
                return ResourceManager.GetString("ICTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IDiv ähnelt.
        /// </summary>
        public static string IDiv {
            get {
                return ResourceManager.GetString("IDiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IinMax ähnelt.
        /// </summary>
        public static string IinMax {
            get {
                return ResourceManager.GetString("IinMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IoutMax ähnelt.
        /// </summary>
        public static string IoutMax {
            get {
                return ResourceManager.GetString("IoutMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ipeak ähnelt.
        /// </summary>
        public static string Ipeak {
            get {
                return ResourceManager.GetString("Ipeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KapazitätsTol ähnelt.
        /// </summary>
        public static string KapazitätsTol {
            get {
                return ResourceManager.GetString("KapazitätsTol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die L ähnelt.
        /// </summary>
        public static string L {
            get {
                return ResourceManager.GetString("L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaxESR ähnelt.
        /// </summary>
        public static string MaxESR {
            get {
                return ResourceManager.GetString("MaxESR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parameters ähnelt.
        /// </summary>
        public static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R1ZuGND ähnelt.
        /// </summary>
        public static string R1ZuGND {
            get {
                return ResourceManager.GetString("R1ZuGND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die R2ZuVout ähnelt.
        /// </summary>
        public static string R2ZuVout {
            get {
                return ResourceManager.GetString("R2ZuVout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RB ähnelt.
        /// </summary>
        public static string RB {
            get {
                return ResourceManager.GetString("RB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RBE ähnelt.
        /// </summary>
        public static string RBE {
            get {
                return ResourceManager.GetString("RBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rdriver ähnelt.
        /// </summary>
        public static string Rdriver {
            get {
                return ResourceManager.GetString("Rdriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rsc ähnelt.
        /// </summary>
        public static string Rsc {
            get {
                return ResourceManager.GetString("Rsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schaltfrequenz ähnelt.
        /// </summary>
        public static string Schaltfrequenz {
            get {
                return ResourceManager.GetString("Schaltfrequenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schaltung ähnelt.
        /// </summary>
        public static string Schaltung {
            get {
                return ResourceManager.GetString("Schaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperaturbereich ähnelt.
        /// </summary>
        public static string Temperaturbereich {
            get {
                return ResourceManager.GetString("Temperaturbereich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VinMax ähnelt.
        /// </summary>
        public static string VinMax {
            get {
                return ResourceManager.GetString("VinMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VinMin ähnelt.
        /// </summary>
        public static string VinMin {
            get {
                return ResourceManager.GetString("VinMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vout ähnelt.
        /// </summary>
        public static string Vout {
            get {
                return ResourceManager.GetString("Vout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vref ähnelt.
        /// </summary>
        public static string Vref {
            get {
                return ResourceManager.GetString("Vref", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VrefToleranz ähnelt.
        /// </summary>
        public static string VrefToleranz {
            get {
                return ResourceManager.GetString("VrefToleranz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VripplePp ähnelt.
        /// </summary>
        public static string VripplePp {
            get {
                return ResourceManager.GetString("VripplePp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vsat ähnelt.
        /// </summary>
        public static string Vsat {
            get {
                return ResourceManager.GetString("Vsat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vsat2 ähnelt.
        /// </summary>
        public static string Vsat2 {
            get {
                return ResourceManager.GetString("Vsat2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WiderstandsTol ähnelt.
        /// </summary>
        public static string WiderstandsTol {
            get {
                return ResourceManager.GetString("WiderstandsTol", resourceCulture);
            }
        }
    }
}
