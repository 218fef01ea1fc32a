using System.Collections.Generic;
using System.Linq;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The home page's canisters: their levels as the dispenser reports them, and their channels.</summary>
    public class HomeController
    {
        public delegate void CanisterSetChangeHandler(object sender, ResultEventArgs e);

        public static HomeController Instance { get; } = new HomeController();

        /// <summary>Raised with the dispenser's answer; ResultListSet holds the canisters it reported.</summary>
        public event CanisterSetChangeHandler CanisterSetChanged;

        static List<CanisterConfig> Canisters
        {
            get
            {
                GlobalParam.Instance.CanisterDbManage.LoadOnlyCanisterConfig(CommonMethod.TintPath);
                return GlobalParam.Instance.CanisterDbManage.Configs;
            }
        }

        /// <summary>Asks the session's dispenser for the levels of its canisters.</summary>
        public void GetCanisterBasicSet(string sessioncode)
        {
            List<CanisterConfig> canisters = Canisters;
            DriverResult result = DriverLink.Send(sessioncode, "ReadCanisterLevels");
            ResultEventArgs args = DriverLink.Args(result, nameof(GetCanisterBasicSet));
            if (result.Success)
                args.ResultListSet.AddRange(canisters);
            CanisterSetChanged?.Invoke(this, args);
        }

        /// <summary>Every channel of the configured canisters, with the canister's position.</summary>
        public List<ChannelConfig> GetChannelConfigs()
        {
            return Canisters.SelectMany(c => c.ChannelIDs.Select(id => new ChannelConfig { ChannelID = id, Pos = c.Id })).ToList();
        }
    }
}
