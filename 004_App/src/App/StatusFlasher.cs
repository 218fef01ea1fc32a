/*
 * Drives status visuals on a MainForm5. A one-second WinForms timer swaps the visibility of
 * ButtonFirst and ButtonPrevious on each tick, and LoadImages gives those two buttons their
 * images. RefreshStatus sets the LabelDetails text from CurrentRecord and from whether
 * Configuration.FindDataFile returns a non-empty key. OpenCurrentItem passes that same key to a
 * new ChartRenderer. StopFlash halts the timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace App
{
	/// <summary>
	/// 処方選択画面のボタン動的生成など
	/// </summary>
	internal class StatusFlasher
	{
		/// <summary>
		/// True means ButtonPrevious is visible now, so the next tick shows ButtonFirst instead.
		/// </summary>
		private bool isToggled;
		private MainForm5 mainForm;
		private System.Windows.Forms.Timer flashTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		internal StatusFlasher(MainForm5 mainForm)
		{
			this.mainForm = mainForm;

			this.flashTimer.Interval = 1000;
			this.flashTimer.Tick += new EventHandler(this.FlashTimer_Tick);
		}

		/// <summary>
		/// 点滅用の二つのボタンに背景画像を設定する
		/// </summary>
		internal void LoadImages()
		{
			mainForm.ButtonFirst.BackgroundImage = (Image)AppState.GetCachedImage("stayBlackBtn.png");
			mainForm.ButtonPrevious.BackgroundImage = (Image)ResourceCache.LoadBitmap("stayTaka.png", false, false);

		}

		/// <summary>
		/// 交互に点滅
		/// </summary>
		private void FlashTimer_Tick(object sender, EventArgs e)
		{
			if (this.isToggled)
			{
				mainForm.ButtonPrevious.Visible = false;
				mainForm.ButtonFirst.Visible = true;
				this.isToggled = false;
				// DoEvents processes pending messages so the visibility swap is painted right
				// away.
				Application.DoEvents();
			}
			else
			{
				mainForm.ButtonPrevious.Visible = true;
				mainForm.ButtonFirst.Visible = false;
				this.isToggled = true;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// 点滅停止
		/// </summary>
		internal void StopFlash()
		{
			if (this.flashTimer != null)
			{
				this.flashTimer.Stop();
			}
		}

		/// <summary>
		/// データファイルが見つかったらそれを開く
		/// </summary>
		internal void OpenCurrentItem()
		{
			string productKey = mainForm.Configuration.FindDataFile();

			// An empty key means no data file was found, so nothing is opened.
			if (productKey != "")
			{
				ChartRenderer renderer = new ChartRenderer();
				renderer.OpenFile(productKey);
			}
		}

		/// <summary>
		/// 処方ルール作成ボタンの文字表示控え目に
		/// </summary>
		internal void RefreshStatus()
		{

			if (mainForm.CurrentRecord.IsExternalPath())
			{
				mainForm.LabelDetails.Text = Localizer.LookupTranslation("処方作成ルールが作成されました", false);

			}
			else
			{
				mainForm.LabelDetails.Text = Localizer.LookupTranslation("処方ルール新規・編集・削除", false);
				string productKey = mainForm.Configuration.FindDataFile();

				if (productKey == "")
				{
					mainForm.LabelDetails.Text = Localizer.LookupTranslation("処方ルール新規・編集・削除", false);
					
				}
				else
				{
					// When a data file is found, ButtonFirst shows with its image and the label
					// points to rule creation.
					mainForm.ButtonFirst.BackgroundImage = (Image)AppState.GetCachedImage("stayBlackBtn.png");
					mainForm.LabelDetails.Text = Localizer.LookupTranslation("処方ルール作成へ", false);
					mainForm.ButtonFirst.Visible = true;
					mainForm.LabelDetails.Visible = true;
				}
			}
		}
	}
}
