/*
 * Drives a cascading selection chain in which a base choice fills the make combo box, a make fills
 * the category list and a category fills the product list. Each change handler detaches the
 * SelectedIndexChanged handlers below it, clears and rebinds the next list, and resets every
 * deeper selection to -1. It then reattaches only the next level's handler and calls ResetLevel to
 * hide results that belonged to the old choice. When the new list holds a single entry, the
 * handler selects it, which fires the just-attached next handler and carries the cascade down.
 * RefreshPercentage separately checks a typed percentage against bounds held in percentageValues.
 */
namespace App
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Web.UI.HtmlControls;
    using System.Windows.Forms;
    using RallaFen.Components;
    using RallaFen.Properties;
    using System.Linq.Expressions;

    internal partial class ReportForm3 : Form
    {
        private void OnCategoryChanged(object sender = null, EventArgs e = null)
        {
            // With no base selected there is nothing to look up makes for, so the whole chain is
            // left untouched.
            if (baseComboBox.SelectedIndex == -1)
            {
                return;
            }
            // Handlers are detached first because clearing, binding and setting SelectedIndex = -1
            // below all raise SelectedIndexChanged. Left attached, they would run the deeper
            // handlers against lists that are only half rebuilt.
            makeComboBox.SelectedIndexChanged -= new EventHandler(OnModelChanged);
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            productListBox.SelectedIndexChanged -= new EventHandler(ResetColorOptions);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            categoryListBox.SelectedIndexChanged -= new EventHandler(OnStageChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);

            DataRowView selectedMake = (DataRowView)makeComboBox.SelectedItem;
            makeComboBox.Enabled = true;
            categoryListBox.Enabled = false;
            productListBox.Enabled = false;
            colorListBox.Enabled = false;
            secondaryListBox.Enabled = false;
            finishListBox.Enabled = false;

            if (colorListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref colorListBox);
                colorListBox.Items.Clear();
            }
            if (productListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref productListBox);
                productListBox.Items.Clear();
            }
            if (categoryListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref categoryListBox);
                categoryListBox.Items.Clear();
            }
            if (secondaryListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref secondaryListBox);
                secondaryListBox.Items.Clear();
            }
            if (finishListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref finishListBox);
                finishListBox.Items.Clear();
            }
            // Every deeper selection is set to -1 both before and after the bind, so that no entry
            // appears chosen once new data is bound.
            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;

            categoryListBox.SelectedIndex = -1;
            productListBox.SelectedIndex = -1;

            makeComboBox.SelectedIndex = -1;

            // The second argument is true only when the session has no basis. The base combo's
            // selected value narrows which makes are returned.
            DataTable makes = configReader.FindRecords(session.Basis, !(session.HasBasis()), baseComboBox.SelectedValue.ToString());
            // The first resolved string is also the column read from the selected make row in
            // OnModelChanged to fill modelNameLabel.
            ListBinder.BindComboBox(makes, ref makeComboBox, StringTable.Resolve(2976), StringTable.Resolve(1325));

            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;

            categoryListBox.SelectedIndex = -1;
            productListBox.SelectedIndex = -1;

            makeComboBox.SelectedIndex = -1;

            // Only the make handler is reattached here. The deeper handlers stay detached until
            // the level above them rebinds its list.
            makeComboBox.SelectedIndexChanged += new EventHandler(OnModelChanged);
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            productListBox.SelectedIndexChanged -= new EventHandler(ResetColorOptions);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            categoryListBox.SelectedIndexChanged -= new EventHandler(OnStageChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);


            // Level 0 runs every block of ResetLevel, which also hides resultPanel and clears
            // modelNameLabel.
            ResetLevel(0);
            if (makeComboBox.Items.Count == 1)
            {
                // Because OnModelChanged was just reattached, this assignment fires it immediately
                // and fills the category list without a click.
                makeComboBox.SelectedIndex = 0;
            }


        }

        /// <summary>
        /// Hides and clears the display from a given depth downward, since each block runs when
        /// level is below its threshold. For example, level 0 runs all five blocks, while level 1
        /// skips the first and so keeps resultPanel and modelNameLabel as they are. Some warning
        /// icons are hidden by several blocks, so they stay hidden at any level up to 3.
        /// </summary>
        private void ResetLevel(int level = 0)
        {
            // The grid is unbound only when it shows rows, so an already empty grid keeps its
            // DataSource.
            if (resultGrid.Rows.Count > 0)
            {
                resultGrid.DataSource = null;
            }

            if (level < 1)
            {
                basePercentage.Visible = false;
                modelNameLabel.Text = "";
                firstWarningIcon.Visible = false;
                secondWarningIcon.Visible = false;
                mainWarningIcon.Visible = false;
                thirdWarningIcon.Visible = false;
                resultPanel.Visible = false;
            }

            if (level < 2)
            {
                firstPercentageGauge.Visible = false;
                selectedColorLabel.Text = "";
                firstWarningIcon.Visible = false;
                secondWarningIcon.Visible = false;
                thirdWarningIcon.Visible = false;
            }

            if (level < 3)
            {
                primerPercentage.Visible = false;
                shadeNameLabel.Text = "";
                secondWarningIcon.Visible = false;
                thirdWarningIcon.Visible = false;
            }

            if (level < 4)
            {
                clearPercentage.Visible = false;
                finishNameLabel.Text = "";
                // At this depth the amount and ratio labels stay visible but are blanked, while
                // percentInput is hidden.
                amountLabel.Visible = true;
                ratioLabel.Visible = true;

                ratioLabel.Text = "";
                amountLabel.Text = "";
                percentInput.Visible = false;
            }

            if (level < 5)
            {
                // The TextChanged handlers come off before the amount and percent boxes are
                // rewritten below, so the reset does not trigger OnQuantityChanged or
                // OnPercentChanged. They are left detached and disabled here.
                amountInput.TextChanged -= new EventHandler(OnQuantityChanged);
                percentTextBox.TextChanged -= new EventHandler(OnPercentChanged);

                amountInput.Enabled = false;
                percentTextBox.Enabled = false;

                PrimaryValueBox.Text = "";
                noteBox.Text = "";
                ReferenceBox.Text = "";
                inputPanel.Enabled = false;
                // Without a session basis the amount box gets a resolved default text. With one,
                // it takes session.Period, and the same value is pushed into calculation as its
                // multiplier.
                if (!session.HasBasis())
                {
                    amountInput.Text = StringTable.Resolve(2985);
                }
                else
                {
                    amountInput.Text = session.Period;
                    calculation.SetMultiplier(session.Period);
                }
                percentTextBox.Text = StringTable.Resolve(2985);
                NoteBox.Text = "";

                optionsPanel.Visible = false;
                detailsPanel.Visible = false;
                commitLabel.Enabled = false;
                authorizeWarningLabel.Visible = false;
            }
        }

        private void OnModelChanged(object sender = null, EventArgs e = null)
        {
            // Needs both a base and a make, because both selected values are passed to the
            // category search below.
            if (baseComboBox.SelectedIndex == -1 || makeComboBox.SelectedIndex == -1)
            {
                return;
            }

            categoryListBox.Enabled = true;
            productListBox.Enabled = false;
            colorListBox.Enabled = false;
            secondaryListBox.Enabled = false;
            finishListBox.Enabled = false;

            categoryListBox.SelectedIndexChanged -= new EventHandler(OnStageChanged);
            productListBox.SelectedIndexChanged -= new EventHandler(ResetColorOptions);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);

            DataRowView selectedRow = (DataRowView)makeComboBox.SelectedItem;
            if (categoryListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref categoryListBox);
                categoryListBox.Items.Clear();
            }

            if (colorListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref colorListBox);
                colorListBox.Items.Clear();
            }

            if (productListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref productListBox);
                productListBox.Items.Clear();
            }

            if (secondaryListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref secondaryListBox);
                secondaryListBox.Items.Clear();
            }

            if (finishListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref finishListBox);
                finishListBox.Items.Clear();
            }

            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;

            categoryListBox.SelectedIndex = -1;
            productListBox.SelectedIndex = -1;
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            DataTable records;
            // A null filter is treated as an empty prefix, so the search is then not narrowed by
            // prefix.
            records =
                companyInfo.SearchRecords(baseComboBox.SelectedValue.ToString(), makeComboBox.SelectedValue.ToString(), filter == null ? "" : filter.Prefix);

            ListBinder.BindListBox(records, ref categoryListBox, StringTable.Resolve(2996), StringTable.Resolve(2996));

            // selectedRow is read before the bind above resets any selection, so the label shows
            // the make that triggered this call.
            modelNameLabel.Text = selectedRow[StringTable.Resolve(2976)].ToString();

            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;

            categoryListBox.SelectedIndex = -1;
            productListBox.SelectedIndex = -1;

            categoryListBox.SelectedIndexChanged += new EventHandler(OnStageChanged);
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            productListBox.SelectedIndexChanged -= new EventHandler(ResetColorOptions);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);
            // Level 1 leaves the level-0 block alone, so resultPanel keeps any visibility set
            // earlier or below. Later calls from OnStageChanged with the same level do not hide it
            // either.
            ResetLevel(1);
            // With exactly one category, selecting it fires OnStageChanged, which was attached
            // just above, so the product list fills at once.
            if (categoryListBox.Items.Count == 1)
            {
                categoryListBox.SelectedIndex = 0;
            }

            // records is passed by reference after it has already been bound to categoryListBox.
            Boolean isSampleProject = companyInfo.ClearEmptyValues(ref records,
                                                                    StringTable.Resolve(2996));
            // The result panel is shown only for users who are not moderators, read-only users or
            // super users, and only when the configuration yields a non-empty file name for the
            // selected make.
            if (!AppState.IsModeratorUser()
                && !AppState.IsReadOnlyUser()
                && !AppState.IsSuperUser())
            {
                if (configReader.GetFileName(makeComboBox.SelectedValue.ToString()) != "")
                {
                    resultPanel.Visible = true;
                }
            }
            // The factor is the conversion of one unit under currentBatch. It goes to the session
            // together with pageTable, passed by reference, keyed on the selected make.
            double factor = VolumeUnit.ConvertValue(1.0, currentBatch);
            session.SaveItemChanges(makeComboBox.SelectedValue.ToString(), ref pageTable, factor);
        }

        /// <summary>
        /// Falls back to 1.0 whenever the amount text does not parse under the current culture. For
        /// example, "" or "abc" both give 1.0, while "2.5" gives 2.5 in a culture that uses a dot
        /// as the decimal separator.
        /// </summary>
        private double ParseAmount()
        {
            double amount;
            if (Double.TryParse(amountInput.Text, out amount))
            {
                return amount;
            }
            return 1.0;
        }

        private void HandleBlankKeyPress(object sender,
                                                    KeyPressEventArgs e)
        {
        }

        private void OnNumericKeyPress(object sender,
                                                    KeyPressEventArgs e)
        {
            ComboBoxHelper.ConvertKeyToUpper(sender,
                                                                    e);
        }

        private void OnStageChanged(object sender = null, EventArgs e = null)
        {
            // All three upper levels must be chosen, since the product lookup filters by base,
            // make and category together.
            if (categoryListBox.SelectedIndex == -1 || makeComboBox.SelectedIndex == -1 ||
                baseComboBox.SelectedIndex == -1)
            {
                return;
            }

            productListBox.SelectedIndexChanged -= new EventHandler(ResetColorOptions);
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);

            // The product selection is cleared while its handler is detached, before the list
            // itself is emptied, so ResetColorOptions does not run for the old product.
            productListBox.SelectedIndex = -1;

            colorListBox.Enabled = false;
            secondaryListBox.Enabled = false;
            finishListBox.Enabled = false;
            productListBox.Enabled = true;

            if (productListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref productListBox);
                productListBox.Items.Clear();
            }


            if (colorListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref colorListBox);
                colorListBox.Items.Clear();
            }

            if (secondaryListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref secondaryListBox);
                secondaryListBox.Items.Clear();
            }

            if (finishListBox.Items.Count > 0)
            {
                ListBinder.ClearListBinding(ref finishListBox);
                finishListBox.Items.Clear();
            }
            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;


            // The product list is loaded from the base, make and category values selected above.
            ListBinder.BindListBox(companyInfo.LoadByStatusFiltered(
                                                                    baseComboBox.SelectedValue.ToString(),
                                                                    makeComboBox.SelectedValue.ToString(),
                                                                    categoryListBox.SelectedValue.ToString()),
                                                            ref productListBox,
                                                            StringTable.Resolve(3005),
                                                            StringTable.Resolve(3005));
            productListBox.SelectedIndex = -1;
            colorListBox.SelectedIndex = -1;
            secondaryListBox.SelectedIndex = -1;
            finishListBox.SelectedIndex = -1;

            // Only ResetColorOptions is reattached here. The color, finish and secondary handlers
            // remain detached at this point.
            productListBox.SelectedIndexChanged += new EventHandler(ResetColorOptions);
            colorListBox.SelectedIndexChanged -= new EventHandler(OnColorSelectionChanged);
            finishListBox.SelectedIndexChanged -= new EventHandler(OnFinishSelectionChanged);
            secondaryListBox.SelectedIndexChanged -= new EventHandler(OnShadeSelectionChanged);
            // Using level 1 rather than 2 also clears the color, shade and finish displays, but
            // keeps modelNameLabel and resultPanel.
            ResetLevel(1);
            if (productListBox.Items.Count == 1)
            {
                // With a single product, this selection fires ResetColorOptions, which was just
                // reattached.
                productListBox.SelectedIndex = 0;
            }
        }

        private void OnAmountKeyPress2(object sender,
                                                    KeyPressEventArgs e)
        {
            // Setting Handled stops the box from taking any key that FilterIntegerKeyPress
            // rejects.
            if (!FilterSanitizer.FilterIntegerKeyPress(sender, e))
            {
                e.Handled = true;
            }
        }

        private void RefreshPercentage(object sender = null,
                                                    EventArgs e = null)
        {
            String percentText = percentInput.Text;
            if (percentText == "")
            {
                // An empty input is replaced by a resolved default text before parsing, so a blank
                // box is still checked against the bounds.
                percentText = StringTable.Resolve(3018);
            }
            float percent = 0;
            bool isValid = false;
            float found;
            // The lower bound is stored as a fraction and scaled to a percent. If it does not
            // parse, it defaults to 0, which is already a percent and is not scaled.
            if (!(float.TryParse(percentageValues[2], out found)))
            {
                found = 0;
            }
            else
            {
                found *= 100;
            }
            float found2;
            // The upper bound works the same way but defaults to 100. For example, stored values
            // of "0.05" and "0.2" give a range of 5 to 20, so an input of "12" passes and "25"
            // fails.
            if (!(float.TryParse(percentageValues[3], out found2)))
            {
                found2 = 100;
            }
            else
            {
                found2 *= 100;
            }
            // Both bounds are rounded to three decimals before comparing, so scaling noise such as
            // 4.9999995 compares as 5.
            if (float.TryParse(percentText, out percent) &&
                percent >= Math.Round(found, 3) && percent <= Math.Round(found2, 3))
            {
                finishNameLabel.Text = invalidMessage;
                finishNameLabel.ForeColor = Color.Black;
                // The float is formatted with a resolved format string and parsed back as a double
                // before it reaches the gauge. A false return from SetPercentage shows the third
                // warning icon, and true hides it.
                ReadyToSprayPercentage gauge = clearPercentage;
                float value = float.Parse(percentText);
                if (!gauge.SetPercentage(Double.Parse(value.ToString(StringTable.Resolve(3021)))))
                {
                    thirdWarningIcon.Visible = true;
                }
                else
                {
                    thirdWarningIcon.Visible = false;
                }
                isValid = true;
            }
            if (!isValid)
            {
                // The red message joins two translated texts with the scaled bounds, so the
                // example above would display 5 and 20, not 0.05 and 0.2.
                finishNameLabel.Text = Localizer.LookupTranslation(StringTable.Resolve(3028), false) + StringTable.Resolve(2149) + found.ToString() + StringTable.Resolve(2149) + Localizer.LookupTranslation(StringTable.Resolve(3097), false) + StringTable.Resolve(2149) + found2.ToString();
                finishNameLabel.ForeColor = Color.Red;
            }
        }
    }
}
