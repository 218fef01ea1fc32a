/*
 * Drives a status label and two buttons for one assigned document. TryLoadDocument runs a
 * parameterized database query keyed on the document path and the page's notes and kind, and falls
 * back to a second query keyed on the document code plus a suffix. On a match it shows both
 * buttons, sets the status text and starts a one-second blink on the target button.
 * UpdateStatusText chooses among localized messages from three flags and a confirmation setting.
 * The blink timer, its button and its on/off phase are static, so all instances share one blinking
 * button, which StopBlink returns to its idle look.
 */
using App;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace App
{
	internal class DocumentStatusView
	{
		internal bool isMatched;
		internal static System.Data.DataTable cachedTable;
		private static Button blinkButton;
		/// <summary>
		/// Reset to false on each TryLoadDocument call; set true only when the first query found no
		/// rows and the suffixed-code query did.
		/// </summary>
		internal bool usedFallback;
		internal const string OutputSwitch = "-O";
		private PageRecord5 document;
		private TextBox inputTextBox;
		private Label statusLabel;
		/// <summary>
		/// AssignDocument and UpdateStatusText write to statusLabel, so they need an instance built
		/// with this constructor rather than the empty one.
		/// </summary>
		internal DocumentStatusView(Label statusLabel, PageRecord5 document, TextBox inputTextBox)
		{
			this.document = document;
			this.statusLabel = statusLabel;
			this.inputTextBox = inputTextBox;
		}
		internal DocumentStatusView()
		{
		}
		private static System.Windows.Forms.Timer blinkTimer = new System.Windows.Forms.Timer();
		private static bool blinkOn = false;
		/// <summary>
		/// Disposes any earlier timer before creating a new one, so only one timer ticks and a new
		/// call moves the blink to the given button. blinkOn is not reset, so the first tick
		/// continues from the previous phase.
		/// </summary>
		private static void StartBlink(ref Button button)
		{
            if (blinkTimer != null)
			{
				blinkTimer.Stop();
				blinkTimer.Dispose();
			}
			blinkTimer = new System.Windows.Forms.Timer();
			blinkTimer.Interval = 1000;
            blinkTimer.Tick += new EventHandler(BlinkTimer_Tick);
			blinkButton = button;
			blinkTimer.Start();
		}
		internal bool IsMatched()
		{
			return this.isMatched;
		}
		/// <summary>
		/// Returns whether the document code ends with the suffix; only then is the output message
		/// shown and the label made visible.
		/// </summary>
		internal bool AssignDocument(PageRecord5 document)
		{
			this.document = document;
            bool @bool = document.Code.EndsWith(StringTable.Resolve(18409));
            if (@bool)
            {
                this.UpdateStatusText(false, true, false);
                this.statusLabel.Visible = true;
            }
			return @bool;
		}
		internal void UpdateStatusText(bool showFound, bool showOutput, bool showPending)
		{
			// Without CheckUpdates this needs a non-empty PrefixText plus ConfirmBeforeUpdate;
			// with it, a non-empty LinkText also qualifies. Example: empty PrefixText, LinkText
			// "x", ConfirmBeforeUpdate true gives false first, then true.
			bool cSU = this.document != null && !string.IsNullOrEmpty(this.document.PrefixText) && WindowManager.detailForm.ConfirmBeforeUpdate;
            if (Program.CheckUpdates)
            {
                bool flag;
                if (this.document != null && (!string.IsNullOrEmpty(this.document.PrefixText) || !string.IsNullOrEmpty(this.document.LinkText)))
                {
                    flag = WindowManager.detailForm.ConfirmBeforeUpdate;
                }
                else
                {
                    flag = false;
                }
                cSU = flag;
            }
            // Flags are tested in order found, output, pending and the first true one wins; if
            // none is set the text is cleared. Non-confirm messages are upper-cased, and pending
            // messages are upper-cased in both cases.
            if (showFound)
			{
				if (cSU)
				{
					this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(226430), false);
				}
				else
				{
					this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(226521), false).ToUpper();
				}
			}
			else
			{
				if (showOutput)
				{
					if (cSU)
					{
						this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(226610), false);
					}
					else
					{
						this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(169852), false).ToUpper();
					}
				}
				else
				{
					if (showPending)
					{
						if (cSU)
						{
							this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(226681), false).ToUpper();
						}
						else
						{
							this.statusLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(226758), false).ToUpper();
						}
					}
					else
					{
						this.statusLabel.Text = "";
					}
				}
			}
		}
		internal bool TryLoadDocument(PageRecord4 page, ref System.Windows.Forms.Button blinkTarget, System.Windows.Forms.Button lastButton, bool confirmBeforeUpdate, PageRecord5 document, MainForm5 form)
		{
			this.document = document;
			this.usedFallback = false;
            Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
                    StringTable.Resolve(114362),
					document.Path
				},
				{
                    StringTable.Resolve(47874),
					page.Notes
				},
				{
                    StringTable.Resolve(133257),
					page.Kind
				}
			};
            System.Data.DataTable dataTable = DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(226811), dictionary);
			bool flag = false;
			// Any row from the first query counts as a match; the fallback query runs only when it
			// returns none.
			if (dataTable.Rows.Count > 0)
			{
				flag = true;
			}
			else
			{
				dictionary = new Dictionary<string, string>
				{
					{
                        StringTable.Resolve(18319),
						document.Code + StringTable.Resolve(18409)
					}
				};
                System.Data.DataTable dataTable2 = DatabaseHelper.ExecuteQueryWithParameters(StringTable.Resolve(227091), dictionary);
				if (dataTable2.Rows.Count > 0)
				{
					this.usedFallback = true;
					flag = true;
				}
			}
            // A suffixed code cancels any match, so such a document never blinks and instead
            // reaches the next branch, which shows only lastButton and the output message.
            if (document.Code.EndsWith(StringTable.Resolve(18409)))
            {
                flag = false;
            }
            if (flag)
			{
				blinkTarget.Enabled = true;
				blinkTarget.Visible = true;
				lastButton.Enabled = true;
				lastButton.Visible = true;
				this.UpdateStatusText(true, false, false);
				this.statusLabel.Visible = true;
				DocumentStatusView.StartBlink(ref blinkTarget);
				return true;
			}
			if (document.Code.EndsWith(StringTable.Resolve(18409)))
			{
				lastButton.Visible = true;
				lastButton.Enabled = true;
				this.UpdateStatusText(false, true, false);
				return true;
			}
			// With no match and no suffix, both buttons are hidden and disabled; the status label
			// is left as it was.
			blinkTarget.Visible = false;
			blinkTarget.Enabled = false;
			lastButton.Visible = false;
			lastButton.Enabled = false;
			return false;
		}
		/// <summary>
		/// Each tick flips blinkOn, so one full on/off cycle takes two seconds. With a trial file
		/// the button's colour alternates; otherwise it alternates between two cached images.
		/// </summary>
		private static void BlinkTimer_Tick(object sender, EventArgs e)
		{
			if (DocumentStatusView.blinkOn)
			{
				if (AppState.HasTrialFile())
				{
					DocumentStatusView.blinkButton.BackColor = global::System.Drawing.Color.LightGray;
				}
				else
				{
                    DocumentStatusView.blinkButton.BackgroundImage = (global::System.Drawing.Image)AppState.GetCachedImage(StringTable.Resolve(28065));
				}
				DocumentStatusView.blinkOn = false;
				return;
			}
			if (AppState.HasTrialFile())
			{
				DocumentStatusView.blinkButton.BackColor = global::System.Drawing.Color.Red;
			}
			else
			{
                DocumentStatusView.blinkButton.BackgroundImage = (global::System.Drawing.Image)AppState.GetCachedImage(StringTable.Resolve(28036));
			}
			DocumentStatusView.blinkOn = true;
		}
		/// <summary>
		/// Stops the timer without disposing it; the idle look is restored only once a button has
		/// been set by StartBlink.
		/// </summary>
		internal static void StopBlink()
		{
			DocumentStatusView.blinkTimer.Stop();
			if (DocumentStatusView.blinkButton != null)
			{
				if (AppState.HasTrialFile())
				{
					DocumentStatusView.blinkButton.BackColor = global::System.Drawing.Color.LightGray;
				}
				else
				{
                    DocumentStatusView.blinkButton.BackgroundImage = (global::System.Drawing.Image)AppState.GetCachedImage(StringTable.Resolve(28065));
				}
				DocumentStatusView.blinkOn = false;
			}
		}
		internal void ShowSearchResult(MainForm5 form, string code)
		{
			form.ClearInputFields();
			form.FilterTextBox.Text = code;
			bool flag = form.RunSearch();
            // Row 0 is indexed only when the result grid has rows; an empty grid shows nothing.
            if (form.DetailGrid.Rows.Count == 0)
            {
                form.FilterTextBox.Text = "";
                return;
            }
            form.DetailGrid.Rows[0].Selected = true;
            // Selecting row 0 and calling the activation handler directly stands in for a user
            // click; the detail dialog opens only if that leaves CurrentRecord set.
            form.DetailGrid.CurrentCell = form.DetailGrid.Rows[0].Cells[StringTable.Resolve(1258)];
            form.HandleGridCellActivation(null, null);
			if (form.CurrentRecord != null)
			{
				form.OpenDetailDialog(null, null);
				form.ButtonHelp.Visible = true;
			}
			// The filter is cleared on both the empty-grid path and this one.
			form.FilterTextBox.Text = "";
		}
	}
}
