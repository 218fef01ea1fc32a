// The service's logger: the shared log library's logger.
using SollaTra.Common.Log;

namespace SollaTra.ColorExpert.Service.Log
{
    public static class LogService
    {
        public static Logger GlobalLogger => Logger.GetInstance();
    }
}
