namespace O.Menu.Ins.Trader.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGenerated, global::System.Diagnostics.DebuggerNonUserCode, global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Globalization.CultureInfo resourceCulture;
        private static System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AppearException
        {
            get
            {
                return ResourceManager.GetString("AppearException", resourceCulture);
            }
        }

        internal static string CacheInitError
        {
            get
            {
                return ResourceManager.GetString("CacheInitError", resourceCulture);
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("O.Menu.Ins.Trader.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static string SelectColumn
        {
            get
            {
                return ResourceManager.GetString("SelectColumn", resourceCulture);
            }
        }

        internal static string SelectIsTrader
        {
            get
            {
                return ResourceManager.GetString("SelectIsTrader", resourceCulture);
            }
        }

        internal static string SelectTrader
        {
            get
            {
                return ResourceManager.GetString("SelectTrader", resourceCulture);
            }
        }

        internal static string TraderControl
        {
            get
            {
                return ResourceManager.GetString("TraderControl", resourceCulture);
            }
        }

        internal static string TraderMaintenance
        {
            get
            {
                return ResourceManager.GetString("TraderMaintenance", resourceCulture);
            }
        }
    }
}
