namespace LibRadioControls.Wizards {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Wizards_ptBR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Wizards_ptBR() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LibRadioControls.Wizards.Wizards_ptBR", typeof(Wizards_ptBR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CalculationPage {
            get {
                return ResourceManager.GetString("CalculationPage", resourceCulture);
            }
        }
        
        internal static string CompositeMap {
            get {
                return ResourceManager.GetString("CompositeMap", resourceCulture);
            }
        }
        
        internal static string FinalPage {
            get {
                return ResourceManager.GetString("FinalPage", resourceCulture);
            }
        }
        
        internal static string HelpFileFolders {
            get {
                return ResourceManager.GetString("HelpFileFolders", resourceCulture);
            }
        }
        
        internal static string HelpPtBR {
            get {
                return ResourceManager.GetString("HelpPtBR", resourceCulture);
            }
        }
        
        internal static string InterferenceCalculations {
            get {
                return ResourceManager.GetString("InterferenceCalculations", resourceCulture);
            }
        }
        
        internal static string InterferenceMapPage {
            get {
                return ResourceManager.GetString("InterferenceMapPage", resourceCulture);
            }
        }
        
        internal static string InterferenceMatrix {
            get {
                return ResourceManager.GetString("InterferenceMatrix", resourceCulture);
            }
        }
        
        internal static string InterferenceSettings {
            get {
                return ResourceManager.GetString("InterferenceSettings", resourceCulture);
            }
        }
        
        internal static string MatrixAreaExtent {
            get {
                return ResourceManager.GetString("MatrixAreaExtent", resourceCulture);
            }
        }
        
        internal static string MatrixPropagationModel {
            get {
                return ResourceManager.GetString("MatrixPropagationModel", resourceCulture);
            }
        }
        
        internal static string MatrixSettings {
            get {
                return ResourceManager.GetString("MatrixSettings", resourceCulture);
            }
        }
        
        internal static string MatrixTerrain {
            get {
                return ResourceManager.GetString("MatrixTerrain", resourceCulture);
            }
        }
        
        internal static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        internal static string PropagationContours {
            get {
                return ResourceManager.GetString("PropagationContours", resourceCulture);
            }
        }
        
        internal static string PropagationGeneralSettings {
            get {
                return ResourceManager.GetString("PropagationGeneralSettings", resourceCulture);
            }
        }
        
        internal static string Proposed {
            get {
                return ResourceManager.GetString("Proposed", resourceCulture);
            }
        }
        
        internal static string RadioTransmittersCalculations {
            get {
                return ResourceManager.GetString("RadioTransmittersCalculations", resourceCulture);
            }
        }
    }
}
