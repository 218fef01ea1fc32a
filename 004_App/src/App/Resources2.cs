using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace App
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources2
    {
        internal Resources2()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                bool flag = object.ReferenceEquals(Resources2.resourceMan, null);
                if (flag)
                {
                    object obj = new ResourceManager(StringTable.Resolve(36520), typeof(Resources2).Assembly);
                    Resources2.resourceMan = (ResourceManager)obj;
                }
                return Resources2.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return Resources2.resourceCulture;
            }
            set
            {
                Resources2.resourceCulture = value;
            }
        }

        internal static Bitmap Back
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36591), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap back_hover
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36600), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bg_activatin
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36621), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bg_activatin___Copy_copy
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36646), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bg_bottom
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36695), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bg_title
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36714), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bt_home
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36731), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bt_main
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36746), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bt_minimize
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36761), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bt_separator
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36784), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap bt_separator1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36809), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap car_icon_small
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36836), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap close_small
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36865), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap delete
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36888), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Download_Database
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36901), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap graph_chart_analytics_512_copy
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36936), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Help__30_
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(36997), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap Information__4__small1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37016), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap isync1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37061), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap logo
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37074), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap production_plant
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37083), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap save1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37116), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap search
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37127), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap search_bottom_effect
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37140), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap search_with_filter
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37181), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap search1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37218), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap user_login___bg
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37233), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ve_medium
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37264), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        internal static Bitmap ve_medium_1
        {
            get
            {
                object @object = Resources2.ResourceManager.GetObject(StringTable.Resolve(37283), Resources2.resourceCulture);
                return (Bitmap)@object;
            }
        }

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;
    }
}
