using System.Collections.Generic;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>The colorant groups of the machine and the colorants assigned to the dispenser's canisters.</summary>
    public class AssignColorController
    {
        /// <summary>The driver with the colour schemes' colorant groups (the group document ColorantGroup.xml in the configuration folder).</summary>
        public PasteDriver GlobalDriver { get; } = new PasteDriver
        {
            PasteGroupManager = ConfigHelper.Load<PasteGroupModel>(ConfigurationManager.GetParameterString("CommonParamDictionary", "ColorantGroupXMLName", "ColorantGroup"))
        };

        /// <summary>The machine's colorant groups (the group document MachineColorantGroup.xml in the configuration folder).</summary>
        public List<PasteGroupModel> GlobalMachinePasteGroupSet { get; } =
            ConfigHelper.Load<PasteGroupDocument>(ConfigurationManager.GetParameterString("CommonParamDictionary", "MachineColorantGroupXMLName", "MachineColorantGroup")).PASTEGROUPMANAGERS;

        /// <summary>The colorants of the configured canisters: code, colorant (material), type and volume.</summary>
        public List<PasteModel> GlobalAssignPastes => GlobalDriver.PasteUtil.CurrentPastes;
    }
}
