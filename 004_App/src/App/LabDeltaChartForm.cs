/*
 * Shows one or two sets of measured samples as delta charts. For each opened row, the Lab angle
 * that matches the checked radio button is drawn as lettered tiles on the L, a and b axes of a
 * background image, listed in a legend, and copied into a read-only grid. The primary set comes
 * from the constructor and is drawn on Load into srImage4 and dataGridViewSetup1. ShowData
 * supplies a secondary set, which is drawn into srImage3 and szPicX11 once _imageLeft is set. Each
 * render starts from a clone of the unmarked background, and every instance registers in
 * OpenInstances from initForm and leaves it on closing.
 */
using RallaFen.Helpers;
using RallaFen.Utils.Spectro;
using RallaFen.Utils.Spectro.LAB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LabColor = RallaFen.Helpers.Colors.ColorMine.ColorSpaces.Lab;


namespace App
{
	internal partial class LabDeltaChartForm : Form
	{
		/// <summary>
		/// Key of this form in OpenInstances, taken from the Unix timestamp when initForm runs;
		/// FormClosing removes the form by this key.
		/// </summary>
		double uniqueID;



		/// <summary>
		/// Registry of live forms shared by all instances and ordered by their timestamp keys.
		/// SortedDictionary.Add throws if the key already exists, so two forms created with the
		/// same timestamp value cannot both register.
		/// </summary>
		static internal SortedDictionary<double, LabDeltaChartForm> OpenInstances = new SortedDictionary<double, LabDeltaChartForm>();

		/// <summary>
		/// Tints handed out in order, one per distinct delta key during a render. There are 27
		/// entries, so the 28th distinct key gets AliceBlue again.
		/// </summary>
		private Color[] colors = new Color[]{ Color.AliceBlue, Color.DeepSkyBlue, Color.Red, Color.LightGray, Color.Gold, Color.Beige, Color.Aquamarine, Color.Violet, Color.Yellow, Color.PaleTurquoise, Color.Orange, Color.Maroon, Color.Magenta, Color.Lavender, Color.HotPink, Color.Fuchsia, Color.Cyan, Color.Bisque, Color.Coral, Color.DarkCyan, Color.DeepPink, Color.DimGray, Color.Firebrick, Color.AntiqueWhite, Color.GhostWhite, Color.Goldenrod, Color.GreenYellow };
		/// <summary>
		/// Row source of dataGridViewSetup1, rebuilt by RenderPrimaryChart; graphData1TableLeft
		/// plays the same role for szPicX11. Their columns are added once in initForm, so renders
		/// only clear and refill rows.
		/// </summary>
		private DataTable graphData1TableRight = new DataTable();
		private DataTable graphData1TableLeft = new DataTable();
		/// <summary>
		/// Bold font for tile letters and axis-end labels; font2 is used for the legend text beside
		/// each tile.
		/// </summary>
		private Font font = new Font("Segoe UI", 8, FontStyle.Bold);
		private Font font2 = new Font("Segoe UI", 9);
		/// <summary>
		/// When false, initForm hides every angle choice except RadioButton30.
		/// </summary>
		bool _isUserGrid;

		/// <summary>
		/// Right is the primary data given to the constructor and Left the data given to ShowData.
		/// The renders read their OPENED, LABDATA, DECIMAL_NUMBER, COLOR_NUMBER, COLOR_TONE and
		/// COLOR_SERIAL columns, and SetSelected also reads ISSELECTED.
		/// </summary>
		DataTable _gridData1Right;
		DataTable _gridData1Left;
		/// <summary>
		/// Unmarked backgrounds, cloned before anything is drawn over the picture boxes. A non-null
		/// _imageLeft marks that a secondary set exists; CompareSelected and AddImageAndText check
		/// it.
		/// </summary>
		Bitmap _imageLeft;
		Bitmap _imageRight;


		/// <summary>
		/// Takes the grid's table through GridHelper and copies it, so later edits to the grid do
		/// not reach this form. InitializeComponent must run before initForm, because initForm
		/// clones srImage4's image.
		/// </summary>
		internal LabDeltaChartForm(DataGridView gridData11, bool isUserGrid)
		{
			this._isUserGrid = isUserGrid;
			_gridData1Right = GridHelper.GetDataTable(ref gridData11).Copy();
			this.InitializeComponent();
			this.initForm();
		}


		/// <summary>
		/// Keeps the given table itself, not a copy, so changes the caller makes show up on the
		/// next render.
		/// </summary>
		internal LabDeltaChartForm(DataTable gridData11, bool isUserGrid)
		{
			this._isUserGrid = isUserGrid;
			_gridData1Right = gridData11;
			this.InitializeComponent();
			this.initForm();
		}

		internal void ShowData(DataGridView gridData11)
		{
			// Copies the grid's table before passing it on, as the grid constructor does.
			DataTable gridData1Right = GridHelper.GetDataTable(ref gridData11).Copy();
			ShowData(gridData1Right);
		}
		internal void ShowData(DataTable gridData11)
		{
			_gridData1Left = gridData11;
			this.Activate();
			this.BringToFront();
			// Clones srImage3 as the background every RenderSecondaryChart starts from, and
			// setting it lets CompareSelected draw the secondary chart. Nothing is rendered here;
			// the secondary chart appears on the next angle change.
			this._imageLeft =(Bitmap)this.srImage3.Image.Clone();
			// Splits the image row 50/50. The grid row is split only when RenderSecondaryChart
			// runs.
			TableLayoutHelper.SetColumnWidth(0, this.lightsTableLayoutPanel, 0.5f);
			TableLayoutHelper.SetColumnWidth(1, this.lightsTableLayoutPanel, 0.5f);

			// Draws the swatch for the secondary data into srImage.
			SetSelected(false);
		}


		void initForm()
		{
			uniqueID = DateHelper.GetUnixTimestamp();
			OpenInstances.Add(uniqueID, this);
			// Clone of srImage4's designer image, taken before any render replaces it, so each
			// RenderPrimaryChart starts from an unmarked background.
			_imageRight = (Bitmap)this.srImage4.Image.Clone();

			// Device-dependent angle choices: a Wide model hides RadioButton75, while hardware
			// mode or a Custom model hides RadioButton3 and RadioButton75.
			if(MeasurementController.GetDeviceModel() == OptionKind2.Wide)
			{ this.RadioButton75.Visible = false; }
			else if(MeasurementController.IsHardwareMode() || MeasurementController.GetDeviceModel() == OptionKind2.Custom)
			{ 
				this.RadioButton3.Visible = false; 
				this.RadioButton75.Visible = false; 
			}


			// Column schema of the primary result table; the renders fill every column. Both
			// tables get the same columns in the same order.
			DataColumn dataColl11graph1 = this.graphData1TableRight.Columns.Add(Statics.CODE);
			DataColumn dataColl22graph1 = this.graphData1TableRight.Columns.Add(Statics.NUMBER);
			DataColumn dataColl3graph1 = this.graphData1TableRight.Columns.Add(Statics.DECIMAL_NUMBER);
			DataColumn dataColl5graph1 = this.graphData1TableRight.Columns.Add(Statics.COLOR_NUMBER);
			DataColumn dataColl7graph1 = this.graphData1TableRight.Columns.Add(Statics.COLOR_TONE);
			DataColumn dataColl8graph1 = this.graphData1TableRight.Columns.Add(Statics.COLOR_SERIAL);

			this.graphData1TableRight.Columns.Add(Statics.DELTA_L);
			this.graphData1TableRight.Columns.Add(Statics.DELTA_A);
			DataColumn dataColl3graph1abc = this.graphData1TableRight.Columns.Add(Statics.DELTA_B);
			DataColumn dataColl5graph1abc = this.graphData1TableRight.Columns.Add(Statics.DELTA_C);
			DataColumn dataColl4graph1 = this.graphData1TableRight.Columns.Add(Statics.DELTA_H);
			DataColumn dataColl9graph1 = this.graphData1TableRight.Columns.Add(Statics.L);
			DataColumn dataColl11graph1abc = this.graphData1TableRight.Columns.Add(Statics.A);
			DataColumn dataColl12graph1 = this.graphData1TableRight.Columns.Add(Statics.B);
			DataColumn dataColl6graph1 = this.graphData1TableRight.Columns.Add(Statics.DELTA_E);
			DataColumn dataColl134graph1 = this.graphData1TableRight.Columns.Add(Statics.COLOR);
			this.graphData1TableRight.Columns.Add(Statics.GPI);

			// Same schema for the secondary table. Columns added by name only are string columns,
			// so the integer NUMBER and COLOR values are stored as text, and AddImageAndText
			// parses COLOR back.
			DataColumn dataColl111graph2 = this.graphData1TableLeft.Columns.Add(Statics.CODE);
			DataColumn dataColl3graph2 = this.graphData1TableLeft.Columns.Add(Statics.NUMBER);
			this.graphData1TableLeft.Columns.Add(Statics.DECIMAL_NUMBER);
			DataColumn dataColl5graph2 = this.graphData1TableLeft.Columns.Add(Statics.COLOR_NUMBER);
			DataColumn dataColl8graph2 = this.graphData1TableLeft.Columns.Add(Statics.COLOR_TONE);
			DataColumn dataColl7graph2 = this.graphData1TableLeft.Columns.Add(Statics.COLOR_SERIAL);

			DataColumn d1 = this.graphData1TableLeft.Columns.Add(Statics.DELTA_L);
			this.graphData1TableLeft.Columns.Add(Statics.DELTA_A);
			DataColumn d3 = this.graphData1TableLeft.Columns.Add(Statics.DELTA_B);
			DataColumn d5 = this.graphData1TableLeft.Columns.Add(Statics.DELTA_C);
			DataColumn d4 = this.graphData1TableLeft.Columns.Add(Statics.DELTA_H);

			DataColumn dataColl9graph2 = this.graphData1TableLeft.Columns.Add(Statics.L);
			DataColumn dataColl11graph2 = this.graphData1TableLeft.Columns.Add(Statics.A);
			DataColumn dataColl12graph2 = this.graphData1TableLeft.Columns.Add(Statics.B);
			DataColumn d6 = this.graphData1TableLeft.Columns.Add(Statics.DELTA_E);
			DataColumn dataColl13graph2 = this.graphData1TableLeft.Columns.Add(Statics.COLOR);
			DataColumn dataColl13graph2gpi = this.graphData1TableLeft.Columns.Add(Statics.GPI);

			// Collapses the second column of both layouts, so the primary image and grid take the
			// full width until a secondary set is shown.
			TableLayoutHelper.SetColumnWidth(1, lightsTableLayoutPanel, 0f);
			TableLayoutHelper.SetColumnWidth(0, lightsTableLayoutPanel, 1f);
			TableLayoutHelper.SetColumnWidth(1, tableContainer, 0f);
			TableLayoutHelper.SetColumnWidth(0, tableContainer, 1f);

			// Leaves RadioButton30 as the only visible angle choice for data that is not a user
			// grid.
			if(!this._isUserGrid)
			{
				this.RadioButton3.Visible = false;
				this.RadioButton5.Visible = false;
				this.RadioButton45.Visible = false;
				this.RadioButton75.Visible = false;
			}


		}

		/// <summary>
		/// Picks a swatch from the table chosen by bol: true takes the primary data into srImage2,
		/// false the secondary into srImage. Counter i lets only the ninth row reach the drawing
		/// code. j adds 1 for each of the first nine rows whose ISSELECTED parses true and
		/// subtracts 1 for each false or empty one. The ninth row's Lab value at angle 25 becomes
		/// an RGB tile, built with the first flag true when j is positive. With fewer than nine
		/// rows nothing is drawn.
		/// </summary>
		void SetSelected(bool bol)
		{
			int i = 9;
			int j = 0;
			var grid = _gridData1Right;
			if(!bol)
			{
				grid = this._gridData1Left;
			}

			foreach(DataRow dr in grid.Rows)
			{
				// An empty ISSELECTED counts as unselected; any other text that is not a boolean
				// makes bool.Parse throw.
				if(dr[Statics.ISSELECTED].ToString() == "")
				{
					j--;
				}
				else if(bool.Parse(dr[Statics.ISSELECTED].ToString()))
				{
					j++;
				}
				else
				{
					j--;
				}

				i--;

				if(i > 0)
				{
					continue;
				}

				// Only angle value 25 is used. If the ninth row has none, the method still returns
				// without drawing.
				foreach(Angle angle in LABData.FromXml(dr[Statics.LABDATA].ToString()).angles)
				{

					if(angle.angle != 25)
					{
						continue;
					}

					LabColor col = new LabColor()
					{
						L = angle.Lightness,
						A = angle.ChromaticityA,
						B = angle.ChromaticityB
					};

					// ColorConverter2 turns the Lab value into RGB components, which are cast to
					// int for ColorTile.
					var c = ColorConverter2.ToRgb(col);

					ColorTile ss;
					if(j > 0)
					{
						ss = new ColorTile((int)c.R, (int)c.G, (int)c.B, "", true, true, true);
					}
					else
					{
						ss = new ColorTile((int)c.R, (int)c.G, (int)c.B, "", false, true, true);
					}
					
					if(bol)
					{
						this.srImage2.Image = ss.swatchPicture.Image;
					}
					else
					{
						this.srImage.Image = ss.swatchPicture.Image;
					}
					break;
				}
				return;
			}

		}

		/// <summary>
		/// Redraws the secondary set from _gridData1Left onto a new bitmap over a clone of
		/// _imageLeft, and rebinds szPicX11 to the rebuilt graphData1TableLeft. ShowData must have
		/// run first, since both fields are used without checks.
		/// </summary>
		internal void RenderSecondaryChart()
		{
			#region LeftProcess
			graphData1TableLeft.Rows.Clear();
			this.szPicX11.DataSource = null;

			// Maps the checked button to the angle value rows must match: 3' keeps 15, 5' gives
			// 25, 30' gives 45, 45' gives 75 and 75' gives 110. Later checks override earlier
			// ones.
			int tGramIndex = 15;
			if(this.RadioButton5.Checked)
			{
				tGramIndex = 25;
			}
			if(this.RadioButton30.Checked)
			{
				tGramIndex = 45;
			}
			if(this.RadioButton45.Checked)
			{
				tGramIndex = 75;
			}
			if(this.RadioButton75.Checked)
			{
				tGramIndex = 110;
			}

			// Legend origin: the first entry sits at 580,60, and each further opened row moves it
			// 30 pixels down.
			int[] coop = new int[] { 580, 60 };
			int height = 30;
			Bitmap bm = (Bitmap)_imageLeft.Clone();
			// Drawing goes to a new bitmap the size of srImage3, with the clean background copied
			// in at its own size.
			Bitmap bm2 = new Bitmap(this.srImage3.Width, this.srImage3.Height);
			Graphics g = Graphics.FromImage(bm2);

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

			g.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height));
			

			// علامت‌های عکس‌های خروجی
			//======================================================
			double[] x = new double[] { double.MaxValue, double.MinValue };
			// First pass: finds the min and max of delta L, a and b over the matching angles, held
			// as [min, max] in x, y and z.
			double[] y = new double[] { double.MaxValue, double.MinValue };
			double[] z = new double[] { double.MaxValue, double.MinValue };
			foreach(DataRow dr in _gridData1Left.Rows)
			{
				if(dr[Statics.OPENED].ToString().ToLower() != "true")
				{
					continue;
				}

				foreach(Angle angle in LABData.FromXml(dr[Statics.LABDATA].ToString()).angles)
				{

					if(angle.angle != tGramIndex)
					{
						continue;
	}

				if(angle.delta_l < x[0])
				{
					x[0] = angle.delta_l;
				}

				if(angle.delta_a < y[0])
				{
					y[0] = angle.delta_a;
				}

				if(angle.delta_b < z[0])
				{
					z[0] = angle.delta_b;
				}

				if(angle.delta_l > x[1])
				{
					x[1] = angle.delta_l;
				}

				if(angle.delta_a > y[1])
				{
					y[1] = angle.delta_a;
				}

				if(angle.delta_b > z[1])
				{
					z[1] = angle.delta_b;
				}
			}
			}
			
			// Makes each range symmetric about zero using the larger magnitude, so zero falls at
			// the middle of the axis. Example: delta L from -2 to 1 gives |-2| > |1|, so x becomes
			// [-2, 2].
			if(Math.Abs(x[0]) > Math.Abs(x[1])) { x[1] = Math.Abs(x[0]); } else { x[0] = -Math.Abs(x[1]); }
			if(Math.Abs(y[0]) > Math.Abs(y[1])) { y[1] = Math.Abs(y[0]); } else { y[0] = -Math.Abs(y[1]); }
			if(Math.Abs(z[0]) > Math.Abs(z[1])) { z[1] = Math.Abs(z[0]); } else { z[0] = -Math.Abs(z[1]); }
			
			// Axis-end labels: the top and bottom of the L axis, the right end of a, and the top
			// of b.
			g.DrawString(x[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 80f, 50f);
			g.DrawString(x[0].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 80f, 480f);
			g.DrawString(y[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 520f, 270f);
			g.DrawString(z[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 305f, 60f);

			/// اطلاعات رکوردها
			int num = 0;
			// num counts opened rows and sets the legend position and NUMBER. num2 indexes colors
			// and ch gives the next letter; both advance only for new delta keys.
			int num2 = 0;
			char ch = 'A';
			Dictionary<string, ColorEntry> dictionary = new Dictionary<string, ColorEntry>();

			foreach(DataRow dr in _gridData1Left.Rows)
			{
				if(dr[Statics.OPENED].ToString().ToLower() != "true")
				{
					continue;
				}

				foreach(Angle angle in LABData.FromXml(dr[Statics.LABDATA].ToString()).angles)
				{
					if(angle.angle != tGramIndex)
					{
						continue;
					}

					// The key joins all six deltas, so samples with identical deltas share one
					// letter and one tint. The letter and the index into colors advance only when
					// a new key is added. Past the end of colors, the index wraps to the start.
					string str = angle.delta_a.ToString() + angle.delta_b + angle.delta_c + angle.delta_e + angle.delta_h + angle.delta_l;
					if(!dictionary.ContainsKey(str))
					{
						dictionary.Add(str, new ColorEntry()
						{
							Tint = this.colors[num2 % this.colors.Length],
							Label = ch.ToString()
						});
						num2++;
						ch++;
					}
					string code = dictionary[str].Label;
					Color color = dictionary[str].Tint;
					// Legend entry: a tint square with its letter, then DECIMAL_NUMBER and
					// COLOR_NUMBER beside it.
					Point point = new Point(coop[0], coop[1] + (height * num));

					SolidBrush sB = new SolidBrush(color);
					g.FillRectangle(sB, point.X, point.Y, 20f, 20f); //left

					g.DrawString(code, this.font, Brushes.Black, point.X + 5, point.Y + 2);
					g.DrawString(dr[Statics.DECIMAL_NUMBER] + " - " + dr[Statics.COLOR_NUMBER], this.font2, Brushes.Black, point.X + 25, point.Y + 3);

					DataRow dr2 = this.graphData1TableLeft.NewRow();
					dr2[Statics.NUMBER] = num;
					dr2[Statics.CODE] = code;
					dr2[Statics.DECIMAL_NUMBER] = dr[Statics.DECIMAL_NUMBER].ToString();
					dr2[Statics.COLOR_NUMBER] = dr[Statics.COLOR_NUMBER].ToString();
					dr2[Statics.COLOR_TONE] = dr[Statics.COLOR_TONE].ToString();
					dr2[Statics.COLOR_SERIAL] = dr[Statics.COLOR_SERIAL].ToString();

					dr2[Statics.DELTA_L] = angle.delta_l.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_A] = angle.delta_a.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_B] = angle.delta_b.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_H] = angle.delta_h.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_C] = angle.delta_c.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_E] = angle.delta_e.ToString(Statics.FORMAT_FIRSTONE);

					dr2[Statics.L] = angle.Lightness.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.A] = angle.ChromaticityA.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.B] = angle.ChromaticityB.ToString(Statics.FORMAT_FIRSTONE);

					// Stored as the ARGB integer, so AddImageAndText can rebuild the tile from the
					// grid row.
					dr2[Statics.COLOR] = color.ToArgb();
					dr2[Statics.GPI] = angle.GrayPointIndex.ToString(Statics.FORMAT_FIRSTONE);
					graphData1TableLeft.Rows.Add(dr2);



					// The L axis is vertical at x 58, with positive deltas upward. With x = [-2,
					// 2], delta L 1 gives (int)((-1+2)*418/4) + 50 = 104 + 50 = 154; 2 lands at 50
					// and -2 at 468.
					Point dot1 = new Point(58, (int)((-angle.delta_l - x[0]) * 418 / (float)(x[1] - x[0])) + 50); //left


					g.FillRectangle(sB, dot1.X, dot1.Y, 20f, 20f); //left

					g.DrawString(code, this.font, Brushes.Black, dot1.X + 5, dot1.Y + 2);

					Point pointA;
					double dif;
					// a maps across x from 151 to 500; with y = [-2, 2], delta a 0 gives 174 + 151
					// = 325. A zero span puts the tile at 302,249.
					if((dif = (y[1] - y[0])) == 0)
					{
						pointA = new Point(302, 249);
					}
					else
					{
						pointA = new Point((int)((angle.delta_a - y[0]) * 349 / (float)dif) + 151, 249);
					}

					Point pointB;
					// b maps down y from 75 to 423 with positive deltas upward, and uses the same
					// zero-span fallback.
					if((dif = (z[1] - z[0])) == 0)
					{
						pointB = new Point(302, 249);
					}
					else
					{
						pointB = new Point(302, (int)((-angle.delta_b - z[0]) * 348 / (float)dif) + 75);
					}

					// The a-b tile takes its horizontal position from a and its vertical position
					// from b.
					Point alfa = new Point(pointA.X, pointB.Y);

					g.FillRectangle(sB, alfa.X, alfa.Y, 20f, 20f); //left

					g.DrawString(code, this.font, Brushes.Black, alfa.X + 5, alfa.Y + 2);

					// Only the first angle in a row that matches tGramIndex is drawn.
					break;
				}

				// Runs once per opened row, even one with no matching angle, so such a row still
				// takes a legend slot and advances num.
				this.srImage3.Image = bm2;
				num++;
			}
			g.Flush();
			this.szPicX11.DataSource = this.graphData1TableLeft;
			// SetupImageColumns runs on the rebound grid; AddImageAndText then writes its FORM_PIC
			// cells.
			GridColumnLayout.SetupImageColumns(ref this.szPicX11);

			// Both sets now have content, so both layouts split 50/50.
			TableLayoutHelper.SetColumnWidth(1, lightsTableLayoutPanel, 0.5f);
			TableLayoutHelper.SetColumnWidth(0, lightsTableLayoutPanel, 0.5f);
			TableLayoutHelper.SetColumnWidth(1, tableContainer, 0.5f);
			TableLayoutHelper.SetColumnWidth(0, tableContainer, 0.5f);

			AddImageAndText();
			#endregion
		}

	
		/// <summary>
		/// Same steps as RenderSecondaryChart for the primary set: _gridData1Right over a clone of
		/// _imageRight into srImage4, with rows into graphData1TableRight bound to
		/// dataGridViewSetup1. Unlike the secondary render, it leaves the column widths as they
		/// are.
		/// </summary>
		internal void RenderPrimaryChart()
		{

			#region RightProcess
			this.graphData1TableRight.Rows.Clear();
			this.dataGridViewSetup1.DataSource = null;

			int tGramIndex = 15;
			if(this.RadioButton5.Checked)
			{
				tGramIndex = 25;
			}
			if(this.RadioButton30.Checked)
			{
				tGramIndex = 45;
			}
			if(this.RadioButton45.Checked)
			{
				tGramIndex = 75;
			}
			if(this.RadioButton75.Checked)
			{
				tGramIndex = 110;
			}

			int[] coop = new int[] { 580, 60 };
			int height = 30;
			Bitmap bm = (Bitmap)_imageRight.Clone();
			Bitmap bm2 = new Bitmap(this.srImage4.Width, this.srImage4.Height);
			Graphics g = Graphics.FromImage(bm2);

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;


			g.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height));


			// علامت‌های عکس‌های خروجی
			//======================================================
			double[] x = new double[] { double.MaxValue, double.MinValue };
			double[] y = new double[] { double.MaxValue, double.MinValue };
			double[] z = new double[] { double.MaxValue, double.MinValue };
			foreach(DataRow dr in _gridData1Right.Rows)
			{
				if(dr[Statics.OPENED].ToString().ToLower() != "true")
				{
					continue;
				}

				foreach(Angle angle in LABData.FromXml(dr[Statics.LABDATA].ToString()).angles)
				{

					if(angle.angle != tGramIndex)
					{
						continue;
					}

					if(angle.delta_l < x[0])
					{
						x[0] = angle.delta_l;
					}

					if(angle.delta_a < y[0])
					{
						y[0] = angle.delta_a;
					}

					if(angle.delta_b < z[0])
					{
						z[0] = angle.delta_b;
					}

					if(angle.delta_l > x[1])
					{
						x[1] = angle.delta_l;
					}

					if(angle.delta_a > y[1])
					{
						y[1] = angle.delta_a;
					}

					if(angle.delta_b > z[1])
					{
						z[1] = angle.delta_b;
					}
				}
			}

			// Symmetric ranges as in the secondary chart. If every matching delta b is 0, z stays
			// [0, 0] and the b fallback applies.
			if(Math.Abs(x[0]) > Math.Abs(x[1])) { x[1] = Math.Abs(x[0]); } else { x[0] = -Math.Abs(x[1]); }
			if(Math.Abs(y[0]) > Math.Abs(y[1])) { y[1] = Math.Abs(y[0]); } else { y[0] = -Math.Abs(y[1]); }
			if(Math.Abs(z[0]) > Math.Abs(z[1])) { z[1] = Math.Abs(z[0]); } else { z[0] = -Math.Abs(z[1]); }

			g.DrawString(x[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 80f, 50f);
			g.DrawString(x[0].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 80f, 480f);
			g.DrawString(y[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 520f, 270f);
			g.DrawString(z[1].ToString(Statics.FORMAT_FIRSTONE), this.font, Brushes.Black, 305f, 60f);

			/// اطلاعات رکوردها
			int num = 0;
			int num2 = 0;
			char ch = 'A';
			Dictionary<string, ColorEntry> dictionary = new Dictionary<string, ColorEntry>();

			foreach(DataRow dr in _gridData1Right.Rows)
			{
				if(dr[Statics.OPENED].ToString().ToLower() != "true")
				{
					continue;
				}

				foreach(Angle angle in LABData.FromXml(dr[Statics.LABDATA].ToString()).angles)
				{
					if(angle.angle != tGramIndex)
					{
						continue;
					}

					// Samples whose six deltas give the same concatenated text share one letter
					// and colour. Each new key takes the next entry of colors, wrapping to the
					// start when colors runs out.
					string str = angle.delta_a.ToString() + angle.delta_b + angle.delta_c + angle.delta_e + angle.delta_h + angle.delta_l;
					if(!dictionary.ContainsKey(str))
					{
						dictionary.Add(str, new ColorEntry()
						{
							Tint = this.colors[num2 % this.colors.Length],
							Label = ch.ToString()
						});
						num2++;
						ch++;
					}
					string code = dictionary[str].Label;
					Color color = dictionary[str].Tint;
					Point point = new Point(coop[0], coop[1] + (height * num));

					SolidBrush sB = new SolidBrush(color);
					g.FillRectangle(sB, point.X, point.Y, 20f, 20f);

					g.DrawString(code, this.font, Brushes.Black, point.X + 5, point.Y + 2);
					g.DrawString(dr[Statics.DECIMAL_NUMBER] + " - " + dr[Statics.COLOR_NUMBER], this.font2, Brushes.Black, point.X + 25, point.Y + 3);

					DataRow dr2 = this.graphData1TableRight.NewRow();
					dr2[Statics.NUMBER] = num;
					dr2[Statics.CODE] = code;
					dr2[Statics.DECIMAL_NUMBER] = dr[Statics.DECIMAL_NUMBER].ToString();
					dr2[Statics.COLOR_NUMBER] = dr[Statics.COLOR_NUMBER].ToString();
					dr2[Statics.COLOR_TONE] = dr[Statics.COLOR_TONE].ToString();
					dr2[Statics.COLOR_SERIAL] = dr[Statics.COLOR_SERIAL].ToString();

					dr2[Statics.DELTA_L] = angle.delta_l.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_A] = angle.delta_a.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_B] = angle.delta_b.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_H] = angle.delta_h.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_C] = angle.delta_c.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.DELTA_E] = angle.delta_e.ToString(Statics.FORMAT_FIRSTONE);

					dr2[Statics.L] = angle.Lightness.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.A] = angle.ChromaticityA.ToString(Statics.FORMAT_FIRSTONE);
					dr2[Statics.B] = angle.ChromaticityB.ToString(Statics.FORMAT_FIRSTONE);

					dr2[Statics.COLOR] = color.ToArgb();
					dr2[Statics.GPI] = angle.GrayPointIndex.ToString(Statics.FORMAT_FIRSTONE);
					graphData1TableRight.Rows.Add(dr2);



					Point dot1 = new Point(58, (int)((-angle.delta_l - x[0]) * 418 / (float)(x[1] - x[0])) + 50);


					g.FillRectangle(sB, dot1.X, dot1.Y, 20f, 20f);

					g.DrawString(code, this.font, Brushes.Black, dot1.X + 5, dot1.Y + 2);

					Point pointA;
					double dif;
					if((dif = (y[1] - y[0])) == 0)
					{
						pointA = new Point(302, 249);
					}
					else
					{
						pointA = new Point((int)((angle.delta_a - y[0]) * 349 / (float)dif) + 151, 249);
					}

					Point pointB;
					if((dif = (z[1] - z[0])) == 0)
					{
						pointB = new Point(302, 249);
					}
					else
					{
						pointB = new Point(302, (int)((-angle.delta_b - z[0]) * 348 / (float)dif) + 75);
					}

					Point alfa = new Point(pointA.X, pointB.Y);

					g.FillRectangle(sB, alfa.X, alfa.Y, 20f, 20f);

					g.DrawString(code, this.font, Brushes.Black, alfa.X + 5, alfa.Y + 2);

					break;
				}

				// Assigned for each opened row; the picture box ends up showing bm2 with all tiles
				// drawn.
				this.srImage4.Image = bm2;
				num++;
			}
			g.Flush();
			this.dataGridViewSetup1.DataSource = this.graphData1TableRight;
			GridColumnLayout.SetupImageColumns(ref this.dataGridViewSetup1);

			AddImageAndText();
			#endregion
		}
		/// <summary>
		/// Load handler that can also be called directly thanks to the default arguments. It draws
		/// the primary chart, then the primary swatch into srImage2.
		/// </summary>
		private void refreshTable1(object sender = null, EventArgs e = null)
		{
			this.RenderPrimaryChart();
			this.SetSelected(true);
		}

		/// <summary>
		/// Handler for CheckedChanged of every angle button. Switching buttons raises it for both
		/// the button cleared and the button set, so the charts redraw twice. The secondary chart
		/// redraws only after ShowData has stored _imageLeft.
		/// </summary>
		private void CompareSelected(object sender, EventArgs e)
		{
			this.RenderPrimaryChart();
			if(this._imageLeft != null)
			{
				this.RenderSecondaryChart();
			}
		}

		/// <summary>
		/// Puts a 20 by 20 tile with the row's CODE letter on its COLOR tint into each FORM_PIC
		/// cell. It does this for the primary grid and, once a secondary set exists, for szPicX11.
		/// It reads cells in the grid's current order, so it must run after binding.
		/// </summary>
		void AddImageAndText()
		{
			for(int i = 0; i < this.dataGridViewSetup1.Rows.Count; i++)
			{
				string code = (this.dataGridViewSetup1.Rows[i].Cells[Statics.CODE].Value.ToString());

						
				var imageCell = dataGridViewSetup1.Rows[i].Cells[Statics.FORM_PIC] as DataGridViewImageCell;


					var bm = new Bitmap(20, 20);
				var image = Graphics.FromImage(bm);

				image.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				image.InterpolationMode =
				   System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				image.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				image.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				

				// COLOR holds the ARGB integer as text; int.Parse restores it.
				var color = new SolidBrush(Color.FromArgb(int.Parse(this.dataGridViewSetup1.Rows[i].Cells[Statics.COLOR].Value.ToString())));
				image.FillRectangle(color, 0, 0, 20, 20);
				image.DrawString(code, this.font, Brushes.Black, 5, 2);
				image.Flush();

					imageCell.Value = bm;
			}
			if(_imageLeft != null)
			{
				for(int i = 0; i < szPicX11.Rows.Count; i++)
				{
					string code = (szPicX11.Rows[i].Cells[Statics.CODE].Value.ToString());


					var imageCell = szPicX11.Rows[i].Cells[Statics.FORM_PIC] as DataGridViewImageCell;

					var bm = new Bitmap(20, 20);
					var image = Graphics.FromImage(bm);

					image.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					image.InterpolationMode =
					   System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					image.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					image.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					var color = new SolidBrush(Color.FromArgb(int.Parse(szPicX11.Rows[i].Cells[Statics.COLOR].Value.ToString())));
					image.FillRectangle(color, 0, 0, 20, 20);
					image.DrawString(code, this.font, Brushes.Black, 5, 2);
					image.Flush();
					imageCell.Value = bm;
				}
			}
		}

		/// <summary>
		/// Sorting the primary grid reorders its rows, so the tiles are rebuilt from each row's own
		/// cells.
		/// </summary>
		private void dataGridViewSetup11_Sorted(object sender, EventArgs e)
		{
			this.AddImageAndText();
		}

		/// <summary>
		/// Unregisters this form so OpenInstances lists only open forms.
		/// </summary>
		private void LabDeltaChartForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(OpenInstances.ContainsKey(uniqueID))
			{
				OpenInstances.Remove(uniqueID);
			}
		}
	}
}
