namespace JaldeVik.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldeVik.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string ApplicationName
        {
            get
            {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }

        public static string ButtonName_No
        {
            get
            {
                return ResourceManager.GetString("ButtonName_No", resourceCulture);
            }
        }

        public static string ButtonName_Ok
        {
            get
            {
                return ResourceManager.GetString("ButtonName_Ok", resourceCulture);
            }
        }

        public static string ButtonName_ToDefault
        {
            get
            {
                return ResourceManager.GetString("ButtonName_ToDefault", resourceCulture);
            }
        }

        public static string ButtonName_Yes
        {
            get
            {
                return ResourceManager.GetString("ButtonName_Yes", resourceCulture);
            }
        }

        public static string Message_Help_Content
        {
            get
            {
                return ResourceManager.GetString("Message_Help_Content", resourceCulture);
            }
        }

        public static string Message_Help_URL
        {
            get
            {
                return ResourceManager.GetString("Message_Help_URL", resourceCulture);
            }
        }

        public static string Message_Main_Done
        {
            get
            {
                return ResourceManager.GetString("Message_Main_Done", resourceCulture);
            }
        }

        public static string Message_Main_Failed
        {
            get
            {
                return ResourceManager.GetString("Message_Main_Failed", resourceCulture);
            }
        }

        public static string Message_Main_FinalConfirm
        {
            get
            {
                return ResourceManager.GetString("Message_Main_FinalConfirm", resourceCulture);
            }
        }

        public static string Message_Main_NA
        {
            get
            {
                return ResourceManager.GetString("Message_Main_NA", resourceCulture);
            }
        }

        public static string Message_Main_ToDefault
        {
            get
            {
                return ResourceManager.GetString("Message_Main_ToDefault", resourceCulture);
            }
        }

        public static string Message_Main_Top
        {
            get
            {
                return ResourceManager.GetString("Message_Main_Top", resourceCulture);
            }
        }
    }
}
