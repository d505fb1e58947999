namespace FenvaNex.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenvaNex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap bandiera { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bandiera", resourceCulture))); } }
        internal static System.Drawing.Bitmap benza { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("benza", resourceCulture))); } }
        internal static System.Drawing.Bitmap bistlapbb { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bistlapbb", resourceCulture))); } }
        internal static System.Drawing.Bitmap bistlapit { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bistlapit", resourceCulture))); } }
        internal static System.Drawing.Bitmap bordonero { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bordonero", resourceCulture))); } }
        internal static System.Drawing.Bitmap carica { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("carica", resourceCulture))); } }
        internal static System.Drawing.Bitmap cinque { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cinque", resourceCulture))); } }
        internal static System.Drawing.Bitmap ConfigTab { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConfigTab", resourceCulture))); } }
        internal static System.Drawing.Bitmap due { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("due", resourceCulture))); } }
        internal static System.Drawing.Bitmap folder { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder", resourceCulture))); } }
        internal static System.Drawing.Bitmap hwsfondo { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("hwsfondo", resourceCulture))); } }
        internal static System.Drawing.Icon iBL { get { return ((System.Drawing.Icon)(ResourceManager.GetObject("iBL", resourceCulture))); } }
        internal static System.Drawing.Bitmap ingrana { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ingrana", resourceCulture))); } }
        internal static System.Drawing.Bitmap Logo { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Logo", resourceCulture))); } }
        internal static System.Drawing.Bitmap logobn { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("logobn", resourceCulture))); } }
        internal static System.Drawing.Bitmap logovnrca { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("logovnrca", resourceCulture))); } }
        internal static System.Drawing.Bitmap powerOFF { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("powerOFF", resourceCulture))); } }
        internal static System.Drawing.Bitmap powerON { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("powerON", resourceCulture))); } }
        internal static System.Drawing.Bitmap Preview { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Preview", resourceCulture))); } }
        internal static System.Drawing.Bitmap quattro { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("quattro", resourceCulture))); } }
        internal static System.Drawing.Bitmap ristrasp { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ristrasp", resourceCulture))); } }
        internal static System.Drawing.Bitmap salva { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("salva", resourceCulture))); } }
        internal static System.Drawing.Bitmap sei { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sei", resourceCulture))); } }
        internal static System.Drawing.Bitmap sempic { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sempic", resourceCulture))); } }
        internal static System.Drawing.Bitmap sfondoHW { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sfondoHW", resourceCulture))); } }
        internal static System.Drawing.Bitmap tre { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tre", resourceCulture))); } }
        internal static System.Drawing.Bitmap Uno { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Uno", resourceCulture))); } }
        internal static System.Drawing.Bitmap Uscite { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Uscite", resourceCulture))); } }
        internal static System.Drawing.Bitmap x { get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("x", resourceCulture))); } }
    }
}
