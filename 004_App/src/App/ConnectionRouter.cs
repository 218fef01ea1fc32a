/*
 * Routes each scale operation to one of two back ends, chosen by a type name given at
 * construction. A name matching ScaleType.Secondary uses a SerialScaleReader instance, and one
 * matching ScaleType.Default uses the static ScaleApi calls. Every method compares the stored name
 * with the enum's ToString text, so the name must spell a member exactly. For any other name the
 * calls do nothing and return false, except ReadStatus, which returns a fixed resolved string.
 */
namespace App {
    internal class ConnectionRouter {
        /// <summary>
        /// Created even when the Default back end is in use; only the Secondary branches touch it.
        /// </summary>
        private SerialScaleReader scaleReader = new SerialScaleReader();
        private string scaleType = "";
        internal ConnectionRouter(string scaleType) : 
                base() {
            this.scaleType = scaleType;
        }
        /// <summary>
        /// True only for the Extended name, which no method here routes, so in that mode Connect,
        /// IsReady and Disconnect all return false.
        /// </summary>
        internal bool IsDefaultMode() {
            return (this.scaleType == ScaleType.Extended.ToString());
        }
        internal bool Connect(string port = "") {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                return this.scaleReader.ConnectPort(port);
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                return ScaleApi.OpenScale(port);
            }
            return false;
        }
        /// <summary>
        /// On Secondary the scale is reset and then polled once for readiness, and the readiness
        /// result is discarded.
        /// </summary>
        internal void Initialize() {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                this.scaleReader.ResetScale();
                this.scaleReader.IsScaleReady();
                return;
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                ScaleApi.InitializeScale();
            }
        }
        internal bool HasEntry(string entry) {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                return this.scaleReader.QueryWithRetries(entry);
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                // ScaleApi returns a number here, and any positive value counts as found.
                return (ScaleApi.QueryScaleWithRetries(entry) > 0);
            }
            return false;
        }
        internal void ApplySetting(string setting) {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                this.scaleReader.ValidateResponse(setting);
                return;
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                ScaleApi.WriteScaleCommand(setting);
            }
        }
        /// <summary>
        /// On Secondary the reset is only a readiness poll whose result is discarded.
        /// </summary>
        internal void Reset() {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                this.scaleReader.IsScaleReady();
                return;
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                ScaleApi.ForceScaleReset();
            }
        }
        internal string ReadStatus() {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                return this.scaleReader.ReadValue();
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                return ScaleApi.ReadWeight();
            }
            return StringTable.Resolve(3018);
        }
        internal bool IsReady() {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                return this.scaleReader.TryOpenPort();
            }
            if ((this.scaleType == ScaleType.Default.ToString())) {
                return ScaleApi.IsScaleConnected();
            }
            return false;
        }
        /// <summary>
        /// Secondary always reports success after closing its reader. Default passes on
        /// CloseScale's result, and any other name yields false through the short-circuit.
        /// </summary>
        internal bool Disconnect() {
            if ((this.scaleType == ScaleType.Secondary.ToString())) {
                this.scaleReader.Disconnect();
                return true;
            }
            return ((this.scaleType == ScaleType.Default.ToString()) 
                        && ScaleApi.CloseScale());
        }
    }
}
