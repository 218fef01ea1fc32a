/*
 * Names the status codes that Topaz device calls return, as static uint fields that the adapter
 * compares with == against call results.
 */
namespace App
{
    class TopazStatusCodes
    {
        /// <summary>
        /// Every member is static, so no instance is needed to read them. The fields are not
        /// readonly, so an assignment anywhere would change every comparison that reads them.
        /// </summary>
        public TopazStatusCodes() { }
        /// <summary>
        /// NotConnected is the one failure the adapter acts on, through HandleStatus. This first
        /// group runs from 8192 in steps of 16.
        /// </summary>
        public static uint NotConnected = 8192;
        public static uint Timeout = 8208;
        public static uint InvalidParameter = 8224;
        public static uint AccessDenied = 8240;
        public static uint NotSupported = 8256;
        public static uint DeviceBusy = 8272;
        public static uint Aborted = 8288;

        //Success
        public static uint Success = 0x3301;

        /// <summary>
        /// Success, 0x3301, is the only value the adapter treats as success; every code from here
        /// on, ResultReady included, counts as failure there. The hex values leave gaps, such as
        /// 0x3307 and 0x3308.
        /// </summary>
        public static uint Failure = 0x3302;
        public static uint InvalidHandle = 0x3303;
        public static uint OutOfMemory = 0x3304;
        public static uint InvalidArgument = 0x3305;
        public static uint FileNotFound = 0x3306;
        public static uint JobNotFound = 0x3309;
        public static uint JobInProgress = 0x330b;
        public static uint NoData = 0x3310;
        public static uint NotCalibrated = 0x3311;
        public static uint CommunicationError = 0x3312;
        public static uint DeviceNotFound = 0x3313;
        public static uint VersionMismatch = 0x3314;
        public static uint LicenseError = 0x3318;
        public static uint TemperatureError = 0x3319;
        public static uint WhiteReferenceError = 0x331b;
        public static uint DarkReferenceError = 0x331d;
        public static uint LampError = 0x331e;
        public static uint ShutterError = 0x331f;
        public static uint WavelengthError = 0x3320;
        public static uint CalibrationExpired = 0x3321;
        public static uint MemoryFull = 0x3322;
        public static uint TimeoutExpired = 0x3323;
        public static uint PowerLow = 0x3324;
        public static uint HeaderInvalid = 0x3326;
        public static uint ChecksumError = 0x3327;
        public static uint ProtocolError = 0x3328;
        public static uint FirmwareError = 0x3329;
        public static uint ModeError = 0x332a;
        public static uint ApertureError = 0x332b;
        public static uint SampleError = 0x332d;
        public static uint ResultPending = 0x332e;
        public static uint ResultReady = 0x332f;
        public static uint ResultCorrupt = 0x3330;
        public static uint ResultEmpty = 0x3331;
        public static uint ResultPartial = 0x3332;
        public static uint ResultTruncated = 0x3333;
        public static uint ResultDuplicate = 0x3334;
        public static uint ResultExpired = 0x3335;
        public static uint ResultUnknown = 0x3336;
        public static uint ResultOther = 0x3337;
    }
}
