using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Представляет класс формы, отвечающий за отображение информации О программе
    /// </summary>
    internal class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Требуемая переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Контейнер для размещения веб-браузера WebBrowser и выделяющий беловый фон.Всё это нужно для того, чтобы добавлять фоновое изображение фона и растягивать его по ширине независимо от расширения экрана
        /// </summary>
        internal System.Windows.Forms.Panel BrowserPanel;
        /// <summary>
        /// Веб-браузер для отображения текста 
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// Контейнер для фонового изображения
        /// </summary>
        internal System.Windows.Forms.PictureBox BackgroundPicture;
        /// <summary>
        /// Первый PictureBox по ширине формы, в который размещается заголоков окна 
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox_mainImageHeader;

        /// <summary>
        /// Конструктор, инициализирующий новый экземпляр класса формы, отвечающий за отображение информации О программе
        /// </summary>
        internal MainForm()
        {
            InitializeComponent();//Инициализирует компоненты, добавленные с помощью конструктора
            
                // The help page path is built from the executable's folder, so the page is found
                // only when the Documents folder sits beside the program.
                webBrowser1.Url = new System.Uri(Application.StartupPath + "/Documents/Справка/PSWSNP about software.htm");
                // This replaces the designer title with the translated text for the same string
                // number.
                Text = Localizer.LookupTranslation(StringTable.Resolve(16901), false);
            pictureBox_mainImageHeader.Image = (Image)AppState.GetCachedImage("topSollatra.png");
        }
        /// <summary>
        /// Метод, который позволяет центровать фоновое изображение окна и выводить его в центре независимо от разрешения экрана (без лишней растяжки)
        /// </summary>
        /// <param name="sender">Отправитель события</param>
        /// <param name="e">Аргументы события, содержащие данные для описания возникишего события</param>
        private void frm_AboutPSWSNP_Resize(object sender, EventArgs e)
        {
            // Runs on every resize, including the maximising set in the designer.
            CenterBackgroundPicture();
        }
        /// <summary>
        /// Метод, который позволяет центровать фоновое изображение окна и выводить его в центре независимо от разрешения экрана (без лишней растяжки)
        /// </summary>
        internal void CenterBackgroundPicture()
        {
            // Centring uses the parent's width, while the guard below compares against the form's
            // outer width, which includes borders, so the two widths can differ.
            int parentWidth = BackgroundPicture.Parent.Bounds.Width;

            // When the picture is at least as wide as the form it is never moved and keeps its
            // last Left, initially -216 from the designer.
            if (BackgroundPicture.Width < this.Width)
            {
                // Example: a parent 1400 wide and a picture 1200 wide give Left = 700 - 600 = 100,
                // leaving equal margins.
                BackgroundPicture.Left = parentWidth / 2 - BackgroundPicture.Width / 2;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BrowserPanel = new Panel();
            this.webBrowser1 = new WebBrowser();
            this.BackgroundPicture = new PictureBox();
            this.pictureBox_mainImageHeader = new PictureBox();
            this.BrowserPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundPicture)).BeginInit();
            this.BackgroundPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mainImageHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.BrowserPanel.BackColor = Color.White;
            this.BrowserPanel.Controls.Add(this.webBrowser1);
            this.BrowserPanel.Location = new Point(2, 151);
            this.BrowserPanel.Name = "panel1";
            this.BrowserPanel.Size = new Size(1198, 494);
            this.BrowserPanel.TabIndex = 48;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new Size(1198, 494);
            this.webBrowser1.TabIndex = 72;
            // 
            // pictureBox1
            // 
            this.BackgroundPicture.Controls.Add(this.pictureBox_mainImageHeader);
            this.BackgroundPicture.Controls.Add(this.BrowserPanel);
            this.BackgroundPicture.Location = new Point(-216, 21);
            this.BackgroundPicture.Name = "pictureBox1";
            this.BackgroundPicture.Size = new Size(1200, 649);
            this.BackgroundPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackgroundPicture.TabIndex = 48;
            this.BackgroundPicture.TabStop = false;
            // 
            // pictureBox_mainImageHeader
            // 
            this.pictureBox_mainImageHeader.Location = new Point(0, 0);
            this.pictureBox_mainImageHeader.Name = "pictureBox_mainImageHeader";
            this.pictureBox_mainImageHeader.Size = new Size(1200, 149);
            this.pictureBox_mainImageHeader.TabIndex = 42;
            this.pictureBox_mainImageHeader.TabStop = false;
            // 
            // frm_AboutPSWSNP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(215, 215, 215);
            this.ClientSize = new Size(1050, 373);
            this.Controls.Add(this.BackgroundPicture);
            this.Name = StringTable.Resolve(16901);
            this.Text = StringTable.Resolve(16901);
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.frm_AboutPSWSNP_Resize);
            this.BrowserPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundPicture)).EndInit();
            this.BackgroundPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mainImageHeader)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
