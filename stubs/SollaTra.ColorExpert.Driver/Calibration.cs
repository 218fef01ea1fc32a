// Stands in for the dispenser driver (SollaTra.ColorExpert.Driver.Model), a device: the calibration data that the
// driver exchanges with the service UI. Plain data classes; the two conversions work on the values they are given.
using System;
using System.Collections.Generic;
using System.Data;
using SollaTra.ColorExpert.Driver.Config;

namespace SollaTra.ColorExpert.Driver.Model
{
    public enum CalCommandType : byte
    {
        SinglePumpTest = 1
    }

    public enum EnumFlowType
    {
        OneStepFlow
    }

    public enum DispenserPressure
    {
        Pressure_15 = 15,
        Pressure_35 = 35
    }

    public static class Model
    {
        public enum Platform
        {
            CRAPCIN,
            CRAPCRN,
            CRAPCIHN,
            CRAPCIRN,
            CRAPCITW
        }
    }

    /// <summary>One measured calibration point of a pump.</summary>
    public class Calibration_Point
    {
        public int DepenserID { get; set; }
        public int ChannelID { get; set; }
        public int CanisterGroupID { get; set; }
        public int SampleId { get; set; }
        public int Preissure { get; set; }
        public double Density { get; set; }
        public double Weight { get; set; }
        public double OldDensity { get; set; }
        public double NewDensity { get; set; }
        public int OldPulses { get; set; }
        public int NewPulses { get; set; }
        public int PulseCorrected { get; set; }
        public double Diff { get; set; }
        public double Error { get; set; }
        public double ErrorPercent { get; set; }
        public string SubResult { get; set; }
        public int IsCorrected { get; set; }
        public bool IsExtrapolation { get; set; }
        public bool IsOverlapExtrapolation { get; set; }
    }

    /// <summary>A calibration sample as the calibration grids show it.</summary>
    public class CalPointModel
    {
        public Calibration_Point cp { get; set; } = new Calibration_Point();
        public bool checkflag { get; set; }
        public bool PointStatus { get; set; }
        public bool EnableDrawOrNot { get; set; }
        public bool UsingRemoteControl { get; set; }
        public int SampleID { get; set; }
        public int Point { get; set; }
        public int ChannelID { get; set; }
        public int Step { get; set; }
        public int DispensingVolume { get; set; }
        public int VerifyDispensingVolume { get; set; }
        public int SingleDispensingAmount { get; set; }
        public int ToleranceValue { get; set; }
    }

    /// <summary>One step of a calibration or verification run.</summary>
    public class CalculationFlow
    {
        public string DispenserCode { get; set; }
        public int ChannelID { get; set; }
        public string Scheme { get; set; }
        public int Point { get; set; }
        public int SampleID { get; set; }
        public int CurrentState { get; set; }
        public int OptionCalOrVerifyMode { get; set; }
        public int CalType { get; set; }
    }

    /// <summary>A calibration curve as it is saved or backed up.</summary>
    public class CalCurveData
    {
        public string DispenserCode { get; set; }
        public int ChannelID { get; set; }
        public List<string> CurveUnitArray { get; set; }
        public List<string> CurveDValueArray { get; set; }
        public List<string> CurveToleranceArray { get; set; }
        public string ImportFilePath { get; set; }
    }

    public static class CalibrationData
    {
        public static CalculationFlow GetCalculationFlowFromPointModel(CalPointModel pointmodel, string dispensercode, int channelid, string scheme, int currentstate, int mode)
        {
            return new CalculationFlow
            {
                DispenserCode = dispensercode,
                ChannelID = channelid,
                Scheme = scheme,
                Point = pointmodel.Point,
                SampleID = pointmodel.SampleID,
                CurrentState = currentstate,
                OptionCalOrVerifyMode = mode
            };
        }

        /// <summary>A curve row holds the dispenser code in column 5 and the channel in column 6.</summary>
        public static CalCurveData GetCalCurveDataFromDataRow(DataRow row)
        {
            return new CalCurveData
            {
                DispenserCode = row[5].ToString(),
                ChannelID = Convert.ToInt32(row[6])
            };
        }
    }

    /// <summary>The dispenser keeps densities as integer digits, in thousandths of the value shown.</summary>
    public static class ColorimetricAndDensitometricParameters
    {
        const int DigitsPerUnit = 1000;

        public static int ConvertDigitValueToRealValue(int digitvalue, ColorexpertConfigTypes type)
        {
            return (int)Math.Round(digitvalue / (double)DigitsPerUnit);
        }

        public static int ConvertRealValueToDigitValueAbs(int realvalue, ColorexpertConfigTypes type)
        {
            return Math.Abs(realvalue * DigitsPerUnit);
        }
    }

    public class CanisterGroup
    {
        public int CanisterGroupID { get; set; }
        public int ChannelCount { get; set; }
        public int Tag { get; set; }
    }

    public class ScaleParam
    {
        public int Index { get; set; }
        public double Weight { get; set; }
    }

    /// <summary>A calibration result record read back from the dispenser.</summary>
    public class CalRecord
    {
        public int FlagId { get; set; }
        public int CanisterId { get; set; }
        public string Name { get; set; }
        public DateTime DispenTime { get; set; }
        public string DispenResult { get; set; }
        public string CalResult { get; set; }
        public string Stp1 { get; set; }
        public string Stp2 { get; set; }
        public string Status1 { get; set; }
        public string Status2 { get; set; }
        public string AssureForLiquid { get; set; }
        public string CheckState { get; set; }
        public string ClearState { get; set; }
        public string SourceMaterialID { get; set; }
        public string DispenType { get; set; }
        public string CorrectType { get; set; }
        public string SxtId { get; set; }
        public string CxtId { get; set; }
    }

    /// <summary>
    /// One step of a pump's calibration data. The edit grid binds the three texts; they show the numbers until
    /// they are edited.
    /// </summary>
    public class CheckData
    {
        string volumetext, upspeedtext, downspeedtext;

        public int CanisterId { get; set; }
        public int Step { get; set; }
        public int StepIndex { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public int Amount { get; set; }
        public int UpSpeed { get; set; }
        public int DownSpeed { get; set; }
        public bool Enabled { get; set; }
        public string FinalColor { get; set; }
        public int GunID { get; set; }
        public int GunPosition { get; set; }
        public int MixType { get; set; }
        public double MultipleAmount { get; set; }
        public bool NeedPrimerBase { get; set; }
        public double Volume { get; set; }
        public bool WhiteOut { get; set; }
        public int CommonBaseID { get; set; }
        public string CommonBaseName { get; set; }
        public double MaxAdd { get; set; }
        public DateTime CreateTime { get; set; }
        public int PumpCanister { get; set; }
        public int Steps { get; set; }
        public int MotorTape { get; set; }
        public int MotorTapDown { get; set; }
        public int MotorTapOffY { get; set; }
        public int MotorTapOffX { get; set; }
        public int UploadExpandOut { get; set; }
        public int UploadExpandinseid { get; set; }
        public int Head { get; set; }
        public int Tail { get; set; }
        public int Time1 { get; set; }
        public int Time2 { get; set; }
        public int Time3 { get; set; }
        public int Time4 { get; set; }
        public int Time5 { get; set; }
        public int Time6 { get; set; }
        public int Time7 { get; set; }
        public int Time8 { get; set; }
        public int Time9 { get; set; }
        public int Time10 { get; set; }

        public string VolumeText
        {
            get { return volumetext ?? Amount.ToString(); }
            set { volumetext = value; }
        }

        public string UpSpeedText
        {
            get { return upspeedtext ?? UpSpeed.ToString(); }
            set { upspeedtext = value; }
        }

        public string DownSpeedText
        {
            get { return downspeedtext ?? DownSpeed.ToString(); }
            set { downspeedtext = value; }
        }
    }
}
