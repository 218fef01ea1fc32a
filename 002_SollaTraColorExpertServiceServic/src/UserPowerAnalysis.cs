using System.Linq;
using SollaTra.ColorExpert.Service.Manage;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 用户权事情分析类
    /// </summary>
    internal static class UserPowerAnalysis
    {
        /// <summary>
        /// 判断权限是否存在
        /// </summary>
        /// <param name="powercode">权限代码</param>
        /// <returns></returns>
        public static bool UserPowerExist(string powercode)
        {
            // A null power list counts as the power being absent.
            return ServiceContext.UserPowerInfos?.Exists(s => s.Code == powercode) ?? false;
        }

        /// <summary>
        /// 判断是否Super 用户
        /// </summary>
        /// <returns></returns>
        public static bool IsSuperuser()
        {
            // With no user list loaded, no user is treated as a superuser.
            if (ServiceContext.UserInfos == null) return false;
            var powers = ServiceContext.UserInfos.Find(s => s.Code == GlobalContext.LoginUser.Code)?.PowerInfos;
            if (powers == null || ServiceContext.UserPowerInfos == null) return false;
            // Superuser means the login user's power ids include a power whose code is 0809.
            return ServiceContext.UserPowerInfos.FindAll(s => powers.Contains(s.Id)).Exists(s => s.Code == "0809");
        }
    }
}
