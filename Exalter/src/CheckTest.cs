/*
 * Shows one health panel on a fixed-size form. Its five levels hold one to five dots each, and
 * only the -4 level starts with damage (one aggravated, two lethal and three bashing dots), so the
 * panel's drawing of mixed damage can be checked by eye.
 */
using System.Drawing;
using System.Windows.Forms;
using ExaltedControls;
using Exalter.Character;

namespace Exalter
{
    public class CheckTest : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private HealthPanel healthPanel1;

        public CheckTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is created in InitializeComponent and handed to the health
            // panel, so disposing it here covers that panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            healthPanel1 = new HealthPanel(components);
            this.SuspendLayout();
            // 
            // healthPanel1
            // 
            // 
            // CheckTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(healthPanel1);
            this.Menu = this.mainMenu1;
            this.Name = "CheckTest";
            this.Text = "CheckTest";
            healthPanel1.LevelEins = new global::Exalter.Character.HealthLevel();
            healthPanel1.LevelEins.AggavatedDots = 0;
            healthPanel1.LevelEins.BashDots = 0;
            healthPanel1.LevelEins.LethalDots = 0;
            healthPanel1.LevelEins.Level = "-1";
            healthPanel1.LevelEins.MaxDots = 2;
            healthPanel1.LevelInc = new global::Exalter.Character.HealthLevel();
            healthPanel1.LevelInc.AggavatedDots = 0;
            healthPanel1.LevelInc.BashDots = 0;
            healthPanel1.LevelInc.LethalDots = 0;
            healthPanel1.LevelInc.Level = "Inc";
            healthPanel1.LevelInc.MaxDots = 5;
            healthPanel1.LevelNull = new global::Exalter.Character.HealthLevel();
            healthPanel1.LevelNull.AggavatedDots = 0;
            healthPanel1.LevelNull.BashDots = 0;
            healthPanel1.LevelNull.LethalDots = 0;
            healthPanel1.LevelNull.Level = "-0";
            healthPanel1.LevelNull.MaxDots = 1;
            healthPanel1.LevelVier = new global::Exalter.Character.HealthLevel();
            healthPanel1.LevelVier.AggavatedDots = 1;
            healthPanel1.LevelVier.BashDots = 3;
            healthPanel1.LevelVier.LethalDots = 2;
            healthPanel1.LevelVier.Level = "-4";
            healthPanel1.LevelVier.MaxDots = 4;
            healthPanel1.LevelZwei = new global::Exalter.Character.HealthLevel();
            healthPanel1.LevelZwei.AggavatedDots = 0;
            healthPanel1.LevelZwei.BashDots = 0;
            healthPanel1.LevelZwei.LethalDots = 0;
            healthPanel1.LevelZwei.Level = "-2";
            healthPanel1.LevelZwei.MaxDots = 3;
            healthPanel1.Location = new System.Drawing.Point(15, 22);
            healthPanel1.Name = "healthPanel1";
            healthPanel1.Size = new System.Drawing.Size(143, 105);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
