/*
 * Central hub form that keeps one character, one editor and one play form for its whole life. On
 * load it reads Props and, if a last file is recorded, loads that character. It then pushes the
 * stored injuries and spent motes into the play form with props2play, once. The play button hands
 * the character over, shows the play form modally and copies the resulting state back with
 * play2props. Exit copies that state back once more and writes Props before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Exalter.Character;

namespace Exalter
{
    public class Schaltzentrale : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The editor and play form are built once, before InitializeComponent, and reused, so play
        /// state persists from one session to the next.
        /// </summary>
        public Schaltzentrale()
        {
            m_charEditor = new CharEditor();
            m_playfield = new ExPlayer();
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
            this.label1 = new System.Windows.Forms.Label();
            this.butSaveChar = new System.Windows.Forms.Button();
            this.butNeuChar = new System.Windows.Forms.Button();
            this.butLoadChar = new System.Windows.Forms.Button();
            this.loadCharacterDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveCharacterDialog = new System.Windows.Forms.SaveFileDialog();
            this.butEditChar = new System.Windows.Forms.Button();
            this.butPlay = new System.Windows.Forms.Button();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemExit);
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // label1
            //            
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 18);
            this.label1.Text = "kein Charakter";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // butSaveChar
            // 
            this.butSaveChar.Location = new System.Drawing.Point(81, 33);
            this.butSaveChar.Name = "butSaveChar";
            this.butSaveChar.Size = new System.Drawing.Size(78, 24);
            this.butSaveChar.TabIndex = 2;
            this.butSaveChar.Text = "speichern";
            this.butSaveChar.Click += new System.EventHandler(this.butSaveChar_Click);
            // 
            // butNeuChar
            // 
            this.butNeuChar.Location = new System.Drawing.Point(165, 33);
            this.butNeuChar.Name = "butNeuChar";
            this.butNeuChar.Size = new System.Drawing.Size(72, 24);
            this.butNeuChar.TabIndex = 3;
            this.butNeuChar.Text = "neu";
            this.butNeuChar.Click += new System.EventHandler(this.butNeuChar_Click);
            // 
            // butLoadChar
            // 
            this.butLoadChar.Location = new System.Drawing.Point(3, 33);
            this.butLoadChar.Name = "butLoadChar";
            this.butLoadChar.Size = new System.Drawing.Size(72, 24);
            this.butLoadChar.TabIndex = 4;
            this.butLoadChar.Text = "laden";
            this.butLoadChar.Click += new System.EventHandler(this.butLoadChar_Click);
            //
            // loadCharacterDialog
            //
            this.loadCharacterDialog.FileName = "openFileDialog1";
            this.loadCharacterDialog.Filter = "Exalted Character|*.exc";
            //
            // saveCharacterDialog
            //
            this.saveCharacterDialog.Filter = "Exalted Character|*.exc";
            //
            // butEditChar
            // 
            this.butEditChar.Location = new System.Drawing.Point(81, 119);
            this.butEditChar.Name = "butEditChar";
            this.butEditChar.Size = new System.Drawing.Size(78, 20);
            this.butEditChar.TabIndex = 5;
            this.butEditChar.Text = "edit base";
            this.butEditChar.Click += new System.EventHandler(this.butEditChar_Click);
            // 
            // butPlay
            // 
            this.butPlay.Location = new System.Drawing.Point(81, 154);
            this.butPlay.Name = "butPlay";
            this.butPlay.Size = new System.Drawing.Size(78, 20);
            this.butPlay.TabIndex = 6;
            this.butPlay.Text = "play";
            this.butPlay.Click += new System.EventHandler(this.butPlay_Click);
            // 
            // Schaltzentrale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.butPlay);
            this.Controls.Add(this.butEditChar);
            this.Controls.Add(this.butLoadChar);
            this.Controls.Add(this.butNeuChar);
            this.Controls.Add(this.butSaveChar);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu;
            this.Name = "Schaltzentrale";
            this.Text = "Exalter";
            this.Load += new System.EventHandler(this.Schaltzentrale_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void Schaltzentrale_Load(object sender, EventArgs e)
        {            
            m_props = new Props();
            if (m_props.lastFile != "")
            {
                // Loading needs an existing character object, so one is created only if none
                // exists yet.
                if (m_Character == null) m_Character = new ExaltedCharacter();
                if (m_Character.load(m_props.lastFile))
                    setInfo();
                else
                    m_Character = null;
            }
            props2play();
        }

        private void butLoadChar_Click(object sender, EventArgs e)
        {
            if (m_props.lastFile != "") loadCharacterDialog.FileName = m_props.lastFile;
            // The character is created before the dialog opens, so setInfo after a cancelled
            // dialog still has a character to read.
            if (m_Character == null)
                m_Character = new ExaltedCharacter();
            DialogResult r = loadCharacterDialog.ShowDialog();
            // A file that fails to load leaves the character and the last file as they were.
            ExaltedCharacter geladen = new ExaltedCharacter();
            if (r == DialogResult.OK && geladen.load(loadCharacterDialog.FileName))
            {
                m_props.lastFile = loadCharacterDialog.FileName;
                m_Character = geladen;
            }
            setInfo();
        }

        private void butNeuChar_Click(object sender, EventArgs e)
        {
            m_Character = new ExaltedCharacter();            
            setInfo();
        }

        private void butSaveChar_Click(object sender, EventArgs e)
        {
            // Saving is skipped entirely when no character was loaded or created.
            if (m_Character == null)
                return;
            if (m_props.lastFile != "") saveCharacterDialog.FileName = m_props.lastFile;
            DialogResult r = saveCharacterDialog.ShowDialog();
            if (r == DialogResult.OK && m_Character.save(saveCharacterDialog.FileName))
            {
                m_props.lastFile = saveCharacterDialog.FileName;
            }
        }

        private void setInfo()
        {
            // Any stored bashing count above zero marks the character as hurt, whatever the lethal
            // and aggravated counts are.
            label1.Text = String.Format("{0}{1}", m_Character.CharName, m_props.bash>0?", verletzt":"");
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {                                    
            play2props();
            m_props.save();
            Close();
        }

        private void play2props()
        {
            m_props.peripheralMotesSpent = m_playfield.MotesPeripheralSpent;
            m_props.personalMotesSpent = m_playfield.MotesPersonalSpent;
            m_props.bash = m_playfield.Health.Bashes;
            m_props.lethal = m_playfield.Health.Lethals;
            m_props.aggevated = m_playfield.Health.Aggravated;
        }

        /// <summary>
        /// The stored counts are treated as nested totals: each aggravated injury also uses up one
        /// lethal and one bashing count, and each lethal injury one bashing count. Example: bash 5,
        /// lethal 3, aggravated 1 gives one level-3 injury, leaving lethals 2 and bashes 4. That
        /// adds two level-2 injuries, leaving bashes 2, and finally two level-1 injuries, five in
        /// all.
        /// </summary>
        private void props2play()
        {
            int bashes = m_props.bash;
            int lethals = m_props.lethal;
            int aggevated = m_props.aggevated;
            while (aggevated > 0)
            {
                m_playfield.Health.addInjury(3);
                --aggevated;
                --lethals;
                --bashes;
            }
            while (lethals > 0)
            {
                m_playfield.Health.addInjury(2);
                --lethals;
                --bashes;
            }
            while (bashes > 0)
            {
                m_playfield.Health.addInjury(1);
                --bashes;
            }
            m_playfield.MotesPeripheralSpent = m_props.peripheralMotesSpent;
            m_playfield.MotesPersonalSpent = m_props.personalMotesSpent;
        }

        private void butEditChar_Click(object sender, EventArgs e)
        {
            if (m_Character == null) return;
            m_charEditor.setValues(m_Character);
            m_charEditor.ShowDialog();
            this.Visible = true;
            // getValues takes the character by ref, so the editor may replace the reference held
            // here.
            m_charEditor.getValues(ref m_Character);
            setInfo();
        }

        private void butPlay_Click(object sender, EventArgs e)
        {
            // With no character loaded or created, nothing happens. The play form keeps its
            // injuries and spent motes from the last play.
            if (m_Character == null) return;
            m_playfield.Charakter = m_Character;
            m_playfield.ShowDialog();
            this.Visible = true;
            play2props();
            setInfo();
        }        

        private ExaltedCharacter m_Character;
        
        /// <summary>
        /// Carries the last file path, the three injury counts and the spent peripheral and
        /// personal motes between the hub and the play form.
        /// </summary>
        private Props m_props;
        private MainMenu mainMenu;
        private Label label1;
        private Button butSaveChar;
        private Button butNeuChar;
        private Button butLoadChar;
        private CharEditor m_charEditor;
        private OpenFileDialog loadCharacterDialog;
        private SaveFileDialog saveCharacterDialog;
        private Button butEditChar;
        private Button butPlay;
        private MenuItem menuItemExit;
        private ExPlayer m_playfield;
    }
}
