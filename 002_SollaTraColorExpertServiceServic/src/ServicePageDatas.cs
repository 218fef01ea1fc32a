using System;
using System.Collections.Generic;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>A page of the driver debug wizard.</summary>
    public class ServicePageData
    {
        public int PageId { get; set; }
        public Uri PageUri { get; set; }
    }

    /// <summary>The driver debug wizard's pages in step order (link test, then the debug page) and the last page shown.</summary>
    public static class ServicePageDatas
    {
        public static List<ServicePageData> ServiceDriverDebugInfos { get; } = new List<ServicePageData>
        {
            new ServicePageData { PageId = 1, PageUri = new Uri("/SollaTra.ColorExpert.Service.ServiceUI;component/src/DebugWizardConn.xaml", UriKind.Relative) },
            new ServicePageData { PageId = 2, PageUri = new Uri("/SollaTra.ColorExpert.Service.ServiceUI;component/src/ucDispenserDebug.xaml", UriKind.Relative) }
        };

        /// <summary>The PageId of the page shown last; 0 before the wizard shows one.</summary>
        public static int PreServiceStep { get; set; }
    }
}
