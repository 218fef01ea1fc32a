using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Right levels; a lower number is a higher right.</summary>
    public enum LoginedUserLevel : short
    {
        Developer,
        Super,
        Admin,
        Operator
    }

    public class User
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>MD5 of the password.</summary>
        public string PassWord { get; set; }
        public short Level { get; set; } = (short)LoginedUserLevel.Operator;
        /// <summary>Ids of the user's powers.</summary>
        public List<int> PowerInfos { get; set; } = new List<int>();
    }

    public class UserGroup
    {
    }

    public class UserPower
    {
        public int Id { get; set; }
        public string Code { get; set; }
    }

    /// <summary>The users table: Data\Users.cfg in the working folder, the user list as the master service exchanges it.</summary>
    public static class UsersDataTableManager
    {
        static string UserDataPath => Path.Combine(Environment.CurrentDirectory, "Data", "Users.cfg");

        /// <summary>The users of the users table; none when there is no table.</summary>
        public static List<User> GetUserInfos()
        {
            return File.Exists(UserDataPath) ? GetDesUserData(IOHelper.ReadText(UserDataPath)) : new List<User>();
        }

        /// <summary>The users in a user list as the master service exchanges it (JSON).</summary>
        public static List<User> GetDesUserData(string json)
        {
            return new JavaScriptSerializer().Deserialize<List<User>>(json) ?? new List<User>();
        }
    }

    /// <summary>The user groups table (UserGroups.xml).</summary>
    public static class UserGroupTableManager
    {
        public static List<UserGroup> SelectAll()
        {
            return ConfigHelper.Load<List<UserGroup>>("UserGroups");
        }
    }

    /// <summary>The powers table (UserPowers.xml).</summary>
    public static class UserPowerTableManager
    {
        public static List<UserPower> SelectAll()
        {
            return ConfigHelper.Load<List<UserPower>>("UserPowers");
        }
    }

    public static class UserRightManager
    {
        public enum UserRightEnum : short
        {
            Developer = LoginedUserLevel.Developer,
            Super = LoginedUserLevel.Super,
            Admin = LoginedUserLevel.Admin,
            Operator = LoginedUserLevel.Operator
        }
    }

    public class LoginedUserService
    {
        static readonly LoginedUserService instance = new LoginedUserService();

        public static LoginedUserService GetInstance()
        {
            return instance;
        }

        /// <summary>The level of the user logged on (set at logon, see GlobalContext.LoginUser).</summary>
        public LoginedUserLevel CurrentLevel => (LoginedUserLevel)IndexConstValues.UserRight;
    }

    /// <summary>What the logged-on user may change: settings are editable for a Super user or a higher right.</summary>
    public static class UserRightControl
    {
        static bool HasRight => IndexConstValues.UserRight <= (short)UserRightManager.UserRightEnum.Super;

        /// <summary>The enabled state a control keeps under the user's rights: disabled without the right.</summary>
        public static bool Equals(bool enabled)
        {
            return enabled && HasRight;
        }

        /// <summary>
        /// The visibility a panel keeps under the user's rights: collapsed without the right. Generic over the
        /// visibility enum, so that this library needs no WPF.
        /// </summary>
        public static T GetVisibility<T>(T visibility) where T : struct
        {
            return HasRight ? visibility : (T)System.Enum.Parse(typeof(T), "Collapsed");
        }
    }
}
