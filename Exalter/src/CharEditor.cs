/*
 * Edits a character's base values: its name, the nine attributes, the 25 abilities and the six
 * special values, each in one DotStatPanel built in a loop. The hub hands the character in with
 * setValues and takes the edits back with getValues after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;
using ExaltedControls;
using Exalter.Character;

namespace Exalter
{
    /// <summary>
    /// The dot panels are not set up in the designer. makePanels creates them inside
    /// InitializeComponent, and getValues and setValues index them in the same order as the
    /// character's stat lists.
    /// </summary>
    public class CharEditor : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu;
        private MenuItem menuItemClose;
        private TextBox textBoxName;
        private DotStatPanel[] m_attribute;
        private DotStatPanel[] m_ability;
        private DotStatPanel[] m_sonder;

        public CharEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemClose);
            this.menuItemClose.Text = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(3, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(217, 22);
            this.textBoxName.TabIndex = 0;
            // 
            // DotStatPanels
            // 
            this.m_attribute = makePanels(ExaltedCharacter.fixAttribute, 30);
            this.m_ability = makePanels(ExaltedCharacter.fixAbility, 30 + 24 * m_attribute.Length);
            this.m_sonder = makePanels(ExaltedCharacter.fixSonder, 30 + 24 * (m_attribute.Length + m_ability.Length));
            // 
            // CharEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.textBoxName);
            this.Menu = this.mainMenu;
            this.Name = "CharEditor";
            this.Text = "Charakter";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds one panel per name, stacked 24 pixels apart from y. InitializeComponent starts
        /// each group below the one before it. If fixAttribute held nine names, the abilities would
        /// start at 30 + 24 × 9 = 246.
        /// </summary>
        private DotStatPanel[] makePanels(string[] namen, int y)
        {
            DotStatPanel[] panels = new DotStatPanel[namen.Length];
            for (int i = 0; i < namen.Length; i++)
            {
                panels[i] = new DotStatPanel();
                panels[i].Bezeichnung = namen[i];
                panels[i].DotPosition = ExaltedControls.enDotPosition.dpRight;
                panels[i].Location = new System.Drawing.Point(3, y + 24 * i);
                panels[i].Name = namen[i];
                panels[i].Size = new System.Drawing.Size(217, 22);
                this.Controls.Add(panels[i]);
            }
            return panels;
        }

        /// <summary>
        /// NowDots is set to 0 before MaxDots changes and only then set to its value. The old
        /// current value is never held against the new maximum while the maximum changes.
        /// </summary>
        private static void setPanel(DotStatPanel panel, int maxDots, int nowDots)
        {
            panel.NowDots = 0;
            panel.MaxDots = maxDots;
            panel.NowDots = nowDots;
        }

        /// <summary>
        /// Panel i shows stat i of its type, so each panel array must line up with the character's
        /// lists. The special values get a fixed maximum of 10. SonstWert needs at least as many
        /// entries as there are such panels.
        /// </summary>
        internal void setValues(ExaltedCharacter charakter)
        {
            textBoxName.Text = charakter.CharName;
            for (int i = 0; i < m_attribute.Length; i++)
            {
                DotStatD stat = charakter.getStat(enStatType.stAttribute, i);
                setPanel(m_attribute[i], stat.MaxDots, stat.NowDots);
            }
            for (int i = 0; i < m_ability.Length; i++)
            {
                DotStatD stat = charakter.getStat(enStatType.stAbility, i);
                setPanel(m_ability[i], stat.MaxDots, stat.NowDots);
            }
            for (int i = 0; i < m_sonder.Length; i++)
            {
                setPanel(m_sonder[i], 10, charakter.SonstWert[i]);
            }
        }

        /// <summary>
        /// Only NowDots and the name are written back; the stats' MaxDots are left as they were.
        /// The special values are written element by element into the array that SonstWert returns.
        /// </summary>
        internal void getValues(ref ExaltedCharacter charakter)
        {
            charakter.CharName = textBoxName.Text;
            for (int i = 0; i < m_attribute.Length; i++)
            {
                charakter.setStat(enStatType.stAttribute, i, m_attribute[i].NowDots);
            }
            for (int i = 0; i < m_ability.Length; i++)
            {
                charakter.setStat(enStatType.stAbility, i, m_ability[i].NowDots);
            }
            for (int i = 0; i < m_sonder.Length; i++)
            {
                charakter.SonstWert[i] = m_sonder[i].NowDots;
            }
        }

        /// <summary>
        /// DialogResult OK tells a ShowDialog caller to take the edits. The form is only hidden, so
        /// its panels still hold the values when getValues reads them afterwards.
        /// </summary>
        private void menuItemClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Hide();
        }
    }
}
