using System.Windows;
using System.Windows.Controls;
using SollaTra.ColorExpert.Driver.Model;
using SollaTra.Common.CustomControls;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// Edits how a canister is bound to a mixer: cabinet and camera index, volume and lid. OK builds
    /// SelectBindInfo from the canister's configuration and these values and closes the dialog that holds it
    /// with DialogResult true.
    /// </summary>
    public class ucUpdateCabinet : UserControl
    {
        private readonly Label_IntNumberic numCabinet = new Label_IntNumberic { LabelText = "Cabinet" };
        private readonly Label_IntNumberic numCamera = new Label_IntNumberic { LabelText = "Camera" };
        private readonly Label_Numberic numVolume = new Label_Numberic { LabelText = "Volume" };
        private readonly Label_CheckBox chkOpen = new Label_CheckBox { LabelText = "Open" };

        public ucUpdateCabinet()
        {
            Button btnOK = new Button { Content = "OK", MinWidth = 80, Margin = new Thickness(5), HorizontalAlignment = HorizontalAlignment.Right };
            btnOK.Click += btnOK_Click;
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            foreach (UIElement child in new UIElement[] { numCabinet, numCamera, numVolume, chkOpen, btnOK })
                panel.Children.Add(child);
            Content = panel;
            // Filled on Loaded rather than in the constructor, because BindInfo and Config are set
            // after construction. When BindInfo is null, Config must be set before the control
            // loads, or this throws.
            Loaded += (s, e) =>
            {
                numCabinet.Value = BindInfo == null ? 1 : BindInfo.CabinetIndex;
                numCamera.Value = BindInfo == null ? 1 : BindInfo.CameraIndex;
                numVolume.Value = BindInfo == null ? Config.InitTinterOut : BindInfo.Volume;
                chkOpen.IsChecked = BindInfo == null ? Config.Opened : BindInfo.IsOpen;
            };
        }

        public string DispenserCode { get; set; }
        public CanisterConfig Config { get; set; }
        public int RotationSpin { get; set; }
        public CanisterBindState BindInfo { get; set; }
        public CanisterBindState SelectBindInfo { get; private set; }

        public void SetSize()
        {
            MinWidth = 300;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only cabinet, camera, volume and lid come from the editor. Every motor, drive, valve
            // and elevator value is copied from Config, never from BindInfo. Empty fields give
            // index 1 and volume 0. A new binding takes Config.Code parsed as an int as its Code,
            // so a code that is not a whole number throws here and the dialog stays open. An
            // existing binding keeps its Code.
            SelectBindInfo = new CanisterBindState
            {
                MixCode = DispenserCode,
                CanisterCode = Config.Code,
                CabinetIndex = numCabinet.Value ?? 1,
                CameraIndex = numCamera.Value ?? 1,
                Code = BindInfo == null ? int.Parse(Config.Code) : BindInfo.Code,
                MotorCode = Config.MotorRotatorCode,
                MotorRotatorStepCounts = Config.MotorRotatorStepCounts,
                MotorRotatorStepSpeed = Config.MotorRotatorStepSpeed,
                DriveCode = Config.DriveRotatorCode,
                DriveRotatorStepCounts = Config.DriveRotatorStepCounts,
                DriveRotatorStepSpeed = Config.DriveRotatorStepSpeed,
                ValveCode = Config.ValveRotatorCode,
                ValveRotatorStepCounts = Config.ValveRotatorStepCounts,
                ValveRotatorStepSpeed = Config.ValveRotatorStepSpeed,
                StepMotorCode = Config.ElevatorRotatorCode,
                StepRotatorStepCounts = Config.ElevatorRotatorStepCounts,
                StepRotatorStepSpeed = Config.ElevatorRotatorStepSpeed,
                IsCabinet = Config.IsCabinet,
                IsOpen = chkOpen.IsChecked == true,
                Volume = numVolume.Value ?? 0,
                IsExcretaBucket = Config.AlarmExcretaBucket,
                IsInstallExcretaBucket = Config.InstallExcretaBucket
            };
            // SelectBindInfo is always set before this line, so a true result always has it.
            Window.GetWindow(this).DialogResult = true;
        }
    }
}
