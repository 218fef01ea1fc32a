using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.Utility;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>Jog and debug actions on a mixing dispenser, sent through the driver.</summary>
    public class DriverDebugController
    {
        string dispensercode;

        /// <summary>Raised when another mixer is chosen and its settings are loaded.</summary>
        public event EventHandler CanisterSetChanged;
        /// <summary>Raised when an initialisation ends (DriverAction InitializeRotary).</summary>
        public event EventHandler<ResultEventArgs> DriverInitConnected;
        /// <summary>Raised when an action ends; DriverAction names it, ExResult holds the driver's result.</summary>
        public event EventHandler<ResultEventArgs> DriverJobDone;

        /// <summary>The chosen mixer as the driver reports it; normal only after a successful initialisation.</summary>
        public VMixer DispenserInfo { get; private set; } = new VMixer();

        public InitializeCommand InitCommand { get; set; }

        /// <summary>The chosen mixer; choosing one loads its configuration from the mixer file.</summary>
        public string DispenserCode
        {
            get { return dispensercode; }
            set
            {
                dispensercode = value;
                MixerDbManage mixers = GlobalParam.Instance.MixerDbManage;
                VMixerConfig config = mixers.GetMixerConfigSingle(value);
                DispenserInfo = new VMixer
                {
                    MixCodes = mixers.Configs.Select(m => m.Code).ToList(),
                    Colorants = config == null ? new List<CanisterConfig>() : config.CanisterInfo
                };
                CanisterSetChanged?.Invoke(this, EventArgs.Empty);
                InitCommand?.OnCanExecuteChanged();
            }
        }

        public void ExecAction(CommandType action, List<string> parameters = null)
        {
            ResultEventArgs args = Send(action, parameters);
            DriverJobDone?.Invoke(this, args);
        }

        /// <summary>Initialises the mixer and its barrels.</summary>
        public void StartInitBarrel()
        {
            ResultEventArgs args = Send(CommandType.InitializeRotary, null);
            DispenserInfo.IsNormal = args.ExResult.Success;
            DriverInitConnected?.Invoke(this, args);
        }

        ResultEventArgs Send(CommandType action, List<string> parameters)
        {
            string command = action + (parameters == null ? "" : " " + string.Join(",", parameters));
            ResultEventArgs args = DriverLink.Args(DriverLink.Send(dispensercode, command), action.ToString());
            args.DriverAction = action;
            return args;
        }
    }

    /// <summary>The command that initialises the controller's mixer.</summary>
    public class InitializeCommand : ICommand
    {
        readonly DriverDebugController controller;

        public InitializeCommand(DriverDebugController controller)
        {
            this.controller = controller;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return !string.IsNullOrEmpty(controller.DispenserCode);
        }

        public void Execute(object parameter)
        {
            controller.StartInitBarrel();
        }

        internal void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The new-dispenser wizard's controller: the dispenser it adds to the dispenser list, with the first free code
    /// D1, D2 ..., and the canisters it draws on; a wizard left unfinished takes the dispenser out again.
    /// </summary>
    public class CreateDriverController
    {
        public DispenserInfo Dispenser { get; private set; }

        public DispenserInfo CreateDispenser()
        {
            List<DispenserInfo> dispensers = ConfigHelper.DriverAllDispenserInfos;
            int number = 1;
            while (dispensers.Exists(d => d.DispenserCode == "D" + number))
                number++;
            Dispenser = new DispenserInfo { DispenserCode = "D" + number };
            dispensers.Add(Dispenser);
            ConfigHelper.SaveDispenserInfos();
            CanisterConfigController.Instance.CreateCanisters();
            return Dispenser;
        }

        public void DeleteDispenser()
        {
            if (Dispenser != null && ConfigHelper.DriverAllDispenserInfos.Remove(Dispenser))
                ConfigHelper.SaveDispenserInfos();
            Dispenser = null;
        }
    }
}
