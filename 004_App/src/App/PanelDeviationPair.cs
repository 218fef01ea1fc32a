/*
 * Holds an immutable pair of values with value semantics. Two pairs are equal when both components
 * are equal under their types' default comparers. The hash code is built from the same two
 * components, so equal pairs hash alike. The debugger attributes hide the backing fields, so only
 * the properties appear.
 */
namespace App {
	internal sealed class PanelDeviationPair<TPanel, TDeviation> {
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private readonly TPanel panelValue;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private readonly TDeviation deviationValue;

		[global::System.Diagnostics.DebuggerHidden]
		public PanelDeviationPair(TPanel panel, TDeviation deviation) {
			this.panelValue = panel;
			this.deviationValue = deviation;
		}

		public TPanel panel {
			get {
				return this.panelValue;
			}
		}

		public TDeviation deviation {
			get {
				return this.deviationValue;
			}
		}

		[global::System.Diagnostics.DebuggerHidden]
		public override bool Equals(object value) {
			PanelDeviationPair<TPanel, TDeviation> other = value as PanelDeviationPair<TPanel, TDeviation>;
			// The as cast yields null for an object of any other type, including a pair with
			// different type arguments. Null components are handled by the default comparers.
			return this == other || (other != null && global::System.Collections.Generic.EqualityComparer<TPanel>.Default.Equals(this.panelValue, other.panelValue) && global::System.Collections.Generic.EqualityComparer<TDeviation>.Default.Equals(this.deviationValue, other.deviationValue));
		}

		[global::System.Diagnostics.DebuggerHidden]
		public override int GetHashCode() {
			return ((unchecked(-589279389 * -1521134295) + global::System.Collections.Generic.EqualityComparer<TPanel>.Default.GetHashCode(this.panelValue)) * -1521134295) + global::System.Collections.Generic.EqualityComparer<TDeviation>.Default.GetHashCode(this.deviationValue);
		}

		[global::System.Diagnostics.DebuggerHidden]
		public override string ToString() {
			// Null components are passed to the format as null rather than as text.
			return global::System.String.Format(null, global::App.StringTable.Resolve(1), new object[] { this.panelValue != null ? this.panelValue.ToString() : null, this.deviationValue != null ? this.deviationValue.ToString() : null });
		}
	}
}
