/*
 * Shows a dialog that hosts a WebBrowser page of change reasons and returns the reasons the user
 * picks. The caller builds it with an optional estimate and MC result list, may pass four color
 * values through SetWeights, then calls ShowSelection, which loads the page and subscribes
 * wb_DocumentCompleted. Once the page has loaded, that handler localizes the labels and pushes the
 * colors and the split prefix and batch text into the page's script functions. Clicking the button
 * reads the page's comma-separated selection into selectedItems, sets DataReady and closes, and
 * SumScores totals counts parsed from such reason strings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// 레시피 이력 변경 이유 입력 폼
    /// </summary>
    internal class SelectionForm : Form
    {
        /// <summary>
        /// 버튼 눌렀는지
        /// </summary>
        internal bool DataReady;

        /// <summary>
        /// AI 결과
        /// </summary>
        private Estimate estimate = null;

        /// <summary>
        /// MC 결과
        /// </summary>
        private List<string> mcResults = null;

        /// <summary>
        /// 선택한 변경이유
        /// </summary>
        internal List<string> selectedItems = new List<string>();

        /// <summary>
        /// 색상
        /// 0 R
        /// 1 G
        /// 2 B
        /// 3 Brightness
        /// </summary>
        private double[] colorValues = { 1, 1, 1, 1 };

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="estimate">AI 결과</param>
        /// <param name="mcResults">MC 결과</param>
        internal SelectionForm(Estimate estimate = null, List<string> mcResults = null)
        {
            // InitializeComponent runs first so that wb and okButton exist before ShowSelection or
            // the handlers use them.
            InitializeComponent();

            this.estimate = estimate;
            this.mcResults = mcResults;
        }

        /// <summary>
        /// 색상 세팅
        /// </summary>
        /// <param name="colorValues">색상</param>
        internal void SetWeights(double[] colorValues)
        {
            // The array reference is stored, not copied, and wb_DocumentCompleted reads indexes 0
            // to 3, so the array must hold at least four values by the time the page loads.
            this.colorValues = colorValues;
        }

        /// <summary>
        /// 초기화
        /// </summary>
        internal void ShowSelection()
        {
            // 웹 페이지 지정
            wb.Url = new Uri(System.IO.Path.Combine(Application.StartupPath, "Resources", "HTML", "Change_Reason.html"));

            if (RallaFen.View.Intro.IntroBaseForm.AppIcon != null)
            {
                this.Icon = RallaFen.View.Intro.IntroBaseForm.AppIcon;
            }

            // Each call to ShowSelection adds another subscription, so calling it twice would run
            // the handler twice for each load.
            this.wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wb_DocumentCompleted);
            this.wb.IsWebBrowserContextMenuEnabled = false; //이 브라우저의 오른쪽 마우스 버튼을 클릭해도 아무런 반응이 없다.
            this.wb.AllowWebBrowserDrop = false; //마우스 끌어다 놓기 차단
            this.okButton.Text = Localizer.TranslateWithFallback("확인", true);
        }

        /// <summary>
        /// HTML 로딩 완료
        /// </summary>
        void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.wb.Document.GetElementById("_Re1").InnerText = Localizer.TranslateWithFallback("변경 사유 선택", true);
            this.wb.Document.GetElementById("_Re2").InnerText = Localizer.TranslateWithFallback("컬러 수정사항", true);
            this.wb.Document.GetElementById("_Re3").InnerText = Localizer.TranslateWithFallback("AI 처방 결과", true);
            this.wb.Document.GetElementById("_Re4").InnerText = Localizer.TranslateWithFallback("MC 후 최종 처방", true);
            this.wb.Document.GetElementById("_Re5").InnerText = Localizer.TranslateWithFallback("변경 이유 1", true);
            this.wb.Document.GetElementById("_Re6").InnerText = Localizer.TranslateWithFallback("변경 이유 2", true);
            // Slots 0 and 1 end up with the MC prefix and text when MC results exist, and
            // otherwise with the AI ones. Slots 2 and 3 hold only the AI prefix and text. All four
            // stay empty strings when neither input has data.
            object[] result = { "", "", "", "" };
            if (estimate != null)
            {
                if (estimate.Batch != null)
                {
                    string ReJect = "";
                    // The prefixes are tested in this order and each only at index 0. For example,
                    // a batch "RE-Light 12" gives the prefix "RE-Light" and the text " 12". If
                    // nothing matches, the prefix stays empty.
                    if (estimate.Batch.IndexOf("RE-Dark") == 0)
                    {
                        ReJect = "RE-Dark";
                    }
                    else if (estimate.Batch.IndexOf("RE-Light") == 0)
                    {
                        ReJect = "RE-Light";
                    }
                    else if (estimate.Batch.IndexOf("RE-Mild") == 0)
                    {
                        ReJect = "RE-Mild";
                    }
                    else if (estimate.Batch.IndexOf("RE-A") == 0)
                    {
                        ReJect = "RE-A";
                    }

                    result[0] = result[2] = ReJect;
                    // Replace removes every occurrence of the prefix, not only the leading one.
                    // When there is no prefix, the batch is passed unchanged.
                    result[1] = result[3] = ReJect.Length == 0 ? estimate.Batch : estimate.Batch.Replace(ReJect, "");
                }
            }

            if (mcResults != null)
            {
                if (mcResults.Count > 0)
                {
                    string ReJect = "";
                    if (mcResults[0].IndexOf("RE-Dark") == 0)
                    {
                        ReJect = "RE-Dark";
                    }
                    else if (mcResults[0].IndexOf("RE-Light") == 0)
                    {
                        ReJect = "RE-Light";
                    }
                    else if (mcResults[0].IndexOf("RE-Mild") == 0)
                    {
                        ReJect = "RE-Mild";
                    }
                    else if (mcResults[0].IndexOf("RE-A") == 0)
                    {
                        ReJect = "RE-A";
                    }

                    result[0] = ReJect;
                    // Unlike the AI branch, the prefix is not stripped here, and only the first
                    // item's prefix is checked. For example, ["RE-Dark", "2"] gives the prefix
                    // "RE-Dark" and the text "RE-Dark 2".
                    result[1] = string.Join(" ", mcResults);
                }
            }

            // InitColor receives R, G, B and brightness in that order. The default array passes 1
            // for each.
            this.wb.Document.InvokeScript("InitColor", new object[] { colorValues[0], colorValues[1], colorValues[2], colorValues[3] });
            this.wb.Document.InvokeScript("InitText", result);
        }

        private void SelectionForm_Load(object sender, EventArgs e) { }

        #region 버튼

        // "확인"
        private void okButton_Click(object sender, EventArgs e)
        {
            // DataReady is set only here, so closing the form any other way leaves it false and
            // selectedItems empty.
            DataReady = true;

            string ReSon = this.wb.Document.InvokeScript("ReturnValue").ToString();
            // Trailing commas are trimmed so the split yields no empty last item. For example,
            // "RE-Dark : 2,Mild," becomes ["RE-Dark : 2", "Mild"]. An empty return still yields a
            // list holding one empty string.
            ReSon = ReSon.TrimEnd(',');
            this.selectedItems = (ReSon).Split(',').ToList();
            this.Close();
        }

        #endregion

        #region 기타 메서드

        /// <summary>
        /// 변경 이유 개수 반환
        /// </summary>
        /// <returns></returns>
        internal double SumScores(List<string> reasons)
        {
            // A null or empty list returns 0.
            if (reasons != null)
            {
                if (reasons.Count > 0)
                {
                    double FT = 0;

                    foreach (string DB in reasons)
                    {
                        // Every "RE-" is removed, then the text is split on " : ". An item with no
                        // separator counts as 1. Otherwise the second part is parsed as the count,
                        // and any further parts are ignored.
                        string[] DBC = DB.Replace("RE-", "").Split(new string[] { " : " }, StringSplitOptions.None);

                        double DBCount = 0;
                        if (DBC.Length == 1)
                        {
                            DBCount = 1;
                        }
                        else
                        {
                            // TryParse uses the current culture's number format, and a failed
                            // parse leaves DBCount at 0. For example, ["RE-Dark : 2", "Mild",
                            // "Light : x"] sums to 2 + 1 + 0 = 3.
                            bool parseCheck = double.TryParse(DBC[1], out DBCount);
                        }

                        FT = FT + DBCount;
                    }

                    return FT;
                }
            }

            return 0;
        }

        #endregion

        #region 폼 디자이너에서 생성한 코드

        /// <summary>
        /// The required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The page and its script calls live in wb, and okButton raises okButton_Click.
        /// </summary>
        private System.Windows.Forms.WebBrowser wb;
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wb = new System.Windows.Forms.WebBrowser();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // wb
            // 
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.Size = new System.Drawing.Size(1149, 611);
            this.wb.TabIndex = 0;
            // 
            // b
            // 
            this.okButton.Location = new System.Drawing.Point(489, 617);
            this.okButton.Name = "b";
            this.okButton.Size = new System.Drawing.Size(189, 47);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "확인";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8.0F, 18.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1149, 677);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.wb);
            this.Font = new System.Drawing.Font("굴림", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectionForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "변경 이유 선택";
            this.Load += new System.EventHandler(this.SelectionForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
