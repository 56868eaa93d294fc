/*
 * Implements a Windows Forms player screen with four tabs: a free dice roll, a combat round, a
 * health track and essence motes. Assigning Charakter fills the weapon, armor, ability, attribute
 * and special-value lists and the mote labels. ExPlayer_Load reads DodgeDV, ParryDV and the soak
 * values, which use m_charakter, so Charakter has to be assigned before the form loads. Dice-tab
 * controls all lead to becherNeu, which rebuilds the cup from dice() and refreshes the labels.
 * Combat, armor and health changes all lead to comboBoxKampfwaffe_SelectedIndexChanged, which
 * recomputes the attack button, damage kind and DV/soak labels, while setMotes mirrors the spent
 * peripheral motes into all four aura fields.
 */
namespace Exalter
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using AswDiceControl;
    using ExaltedControls;

    using Exalter.Character;

    /// <summary>
    /// Player screen for dice rolls, combat, health and essence.
    /// </summary>
    public class ExPlayer : Form
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu;
        private ComboBox comboBoxAttribute;
        private ComboBox comboBoxAbility;
        private MenuItem menuItemStop;
        private Label labelInfo;
        private Button buttonWurf;
        private ComboBox comboBoxGrenze;
        private RadioButton radioButtonSoak;
        private RadioButton radioButtonPlay;
        private Label labelErgebniss;
        private TabControl tabMaster;
        private TabPage tabPageDice;
        private TabPage tabPageKampf;
        private ComboBox comboBoxKampfwaffe;
        private Button buttonIni;
        private Button buttonSchaden;
        private Button buttonAngriff;
        private Label labelKampfergebniss;
        private ComboBox comboBoxArmor;
        private RadioButton radioButtonLethal;
        private RadioButton radioButtonAggravated;
        private RadioButton radioButtonBash;
        private TabPage tabHealth;
        private NumericUpDown numericUpDownKampf;
        private HealthPanel theHealthPanel;
        private Button buttonBPlus;
        private Label label2;
        private Button buttonBMinus;
        private Button buttonAMinus;
        private Button buttonAPlus;
        private Label label4;
        private Button buttonLMinus;
        private Button buttonLPlus;
        private Label label3;
        private Label labelHealthStatus;
        private CheckBox checkBoxWurfHealth;
        private NumericUpDown numericUpDownDice;
        private Label label5;
        private Label label1;
        private CheckBox checkBoxKampfHealth;
        private ComboBox comboBoxSonder;
        private RadioButton radioButtonExtrawurf;
        private RadioButton radioButtonNormalwurf;
        private Panel panel1;
        private Label labDDV;
        private Label labAktion;
        private ExaltedControls.AuraFeld m_auraFeld;
        private Label labSoakB;
        private Label labSoakL;
        private Label labSoakA;
        private Label labPDV;
        private Button butAction;
        private ExaltedControls.AuraFeld auraFeldWurf;
        private ExaltedControls.AuraFeld auraFeldKampf;
        private ExaltedControls.AuraFeld auraFeldHealth;
        private AswDiceControl.Wurf10PanelTP wurfPanelNorm;
        private AswDiceControl.Wurf10PanelTP wurfPanelKampf;
        private TabPage tabEssence;
        private Label lab5;
        private Label label6;
        private Button butEssPeriMinus;
        private Button butEssPeriPlus;
        private Button butEssPersMinus;
        private Button butEssPersPlus;
        private Label labEssPeripheral;
        private Label labEssPersonal;

        /// <summary>
        /// Character whose stats feed every pool. It is null until Charakter is assigned, and only
        /// setMotes and dice() check for that.
        /// </summary>
        private Exalter.Character.ExaltedCharacter m_charakter;

        /// <summary>
        /// Ticks left until the next action. Initiative sets it, each attack subtracts the weapon
        /// speed and the action button subtracts one. It is written through RestTicks so the label
        /// stays in step.
        /// </summary>
        private int m_restTicks;
        /// <summary>
        /// Defence penalty. It rises by one per attack, returns to zero on a new round, and is
        /// subtracted from both DV labels.
        /// </summary>
        private int m_DVPen;

        /// <summary>
        /// Motes spent from each pool. The +/- buttons keep them between 0 and the character's free
        /// motes, but the public setters store any value.
        /// </summary>
        private int m_motesPersonalSpent;
        private int m_motesPeripheralSpent;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private MenuItem menuItemClose;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(ExPlayer));
            Exalter.Character.HealthLevel healthLevel1 = new Exalter.Character.HealthLevel();
            Exalter.Character.HealthLevel healthLevel2 = new Exalter.Character.HealthLevel();
            Exalter.Character.HealthLevel healthLevel3 = new Exalter.Character.HealthLevel();
            Exalter.Character.HealthLevel healthLevel4 = new Exalter.Character.HealthLevel();
            Exalter.Character.HealthLevel healthLevel5 = new Exalter.Character.HealthLevel();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemStop = new System.Windows.Forms.MenuItem();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.comboBoxAttribute = new System.Windows.Forms.ComboBox();
            this.comboBoxAbility = new System.Windows.Forms.ComboBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonWurf = new System.Windows.Forms.Button();
            this.comboBoxGrenze = new System.Windows.Forms.ComboBox();
            this.radioButtonSoak = new System.Windows.Forms.RadioButton();
            this.radioButtonPlay = new System.Windows.Forms.RadioButton();
            this.labelErgebniss = new System.Windows.Forms.Label();
            this.tabMaster = new System.Windows.Forms.TabControl();
            this.tabPageDice = new System.Windows.Forms.TabPage();
            this.wurfPanelNorm = new AswDiceControl.Wurf10PanelTP();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonNormalwurf = new System.Windows.Forms.RadioButton();
            this.radioButtonExtrawurf = new System.Windows.Forms.RadioButton();
            this.comboBoxSonder = new System.Windows.Forms.ComboBox();
            this.numericUpDownDice = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxWurfHealth = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.auraFeldWurf = new ExaltedControls.AuraFeld();
            this.tabPageKampf = new System.Windows.Forms.TabPage();
            this.butAction = new System.Windows.Forms.Button();
            this.labSoakB = new System.Windows.Forms.Label();
            this.labSoakL = new System.Windows.Forms.Label();
            this.labSoakA = new System.Windows.Forms.Label();
            this.labPDV = new System.Windows.Forms.Label();
            this.labAktion = new System.Windows.Forms.Label();
            this.labDDV = new System.Windows.Forms.Label();
            this.checkBoxKampfHealth = new System.Windows.Forms.CheckBox();
            this.numericUpDownKampf = new System.Windows.Forms.NumericUpDown();
            this.radioButtonLethal = new System.Windows.Forms.RadioButton();
            this.radioButtonAggravated = new System.Windows.Forms.RadioButton();
            this.radioButtonBash = new System.Windows.Forms.RadioButton();
            this.comboBoxArmor = new System.Windows.Forms.ComboBox();
            this.labelKampfergebniss = new System.Windows.Forms.Label();
            this.buttonSchaden = new System.Windows.Forms.Button();
            this.buttonAngriff = new System.Windows.Forms.Button();
            this.comboBoxKampfwaffe = new System.Windows.Forms.ComboBox();
            this.buttonIni = new System.Windows.Forms.Button();
            this.auraFeldKampf = new ExaltedControls.AuraFeld();
            this.tabHealth = new System.Windows.Forms.TabPage();
            this.labelHealthStatus = new System.Windows.Forms.Label();
            this.buttonAMinus = new System.Windows.Forms.Button();
            this.buttonAPlus = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonLMinus = new System.Windows.Forms.Button();
            this.buttonLPlus = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonBMinus = new System.Windows.Forms.Button();
            this.buttonBPlus = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.theHealthPanel = new ExaltedControls.HealthPanel(this.components);
            this.auraFeldHealth = new ExaltedControls.AuraFeld();
            this.tabEssence = new System.Windows.Forms.TabPage();
            this.butEssPeriMinus = new System.Windows.Forms.Button();
            this.butEssPeriPlus = new System.Windows.Forms.Button();
            this.butEssPersMinus = new System.Windows.Forms.Button();
            this.butEssPersPlus = new System.Windows.Forms.Button();
            this.labEssPeripheral = new System.Windows.Forms.Label();
            this.labEssPersonal = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lab5 = new System.Windows.Forms.Label();
            this.m_auraFeld = new ExaltedControls.AuraFeld();
            this.wurfPanelKampf = new AswDiceControl.Wurf10PanelTP();
            this.tabMaster.SuspendLayout();
            this.tabPageDice.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageKampf.SuspendLayout();
            this.tabHealth.SuspendLayout();
            this.tabEssence.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemStop);
            this.mainMenu.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemStop
            // 
            this.menuItemStop.Text = "Stop";
            this.menuItemStop.Click += new System.EventHandler(this.menuItemStop_Click);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // comboBoxAttribute
            // 
            this.comboBoxAttribute.Items.Add("Strength");
            this.comboBoxAttribute.Items.Add("Dexterity");
            this.comboBoxAttribute.Items.Add("Stamina");
            this.comboBoxAttribute.Items.Add("Charisma");
            this.comboBoxAttribute.Items.Add("Manipulation");
            this.comboBoxAttribute.Items.Add("Appearance");
            this.comboBoxAttribute.Items.Add("Perception");
            this.comboBoxAttribute.Items.Add("Intelligence");
            this.comboBoxAttribute.Items.Add("Wits");
            this.comboBoxAttribute.Location = new System.Drawing.Point(23, 1);
            this.comboBoxAttribute.Name = "comboBoxAttribute";
            this.comboBoxAttribute.Size = new System.Drawing.Size(105, 22);
            this.comboBoxAttribute.TabIndex = 0;
            this.comboBoxAttribute.SelectedIndexChanged += new System.EventHandler(this.comboBoxOnPlay_SelectedIndexChanged);
            // 
            // comboBoxAbility
            // 
            this.comboBoxAbility.Items.Add("Archery");
            this.comboBoxAbility.Items.Add("Martial Arts");
            this.comboBoxAbility.Items.Add("Melee");
            this.comboBoxAbility.Items.Add("Thrown");
            this.comboBoxAbility.Items.Add("War");
            this.comboBoxAbility.Items.Add("Integrity");
            this.comboBoxAbility.Items.Add("Performance");
            this.comboBoxAbility.Items.Add("Presence");
            this.comboBoxAbility.Items.Add("Resistance");
            this.comboBoxAbility.Items.Add("Survival");
            this.comboBoxAbility.Items.Add("Crafts");
            this.comboBoxAbility.Items.Add("Investigation");
            this.comboBoxAbility.Items.Add("Lore");
            this.comboBoxAbility.Items.Add("Medicine");
            this.comboBoxAbility.Items.Add("Occult");
            this.comboBoxAbility.Items.Add("Athletics");
            this.comboBoxAbility.Items.Add("Awareness");
            this.comboBoxAbility.Items.Add("Dodge");
            this.comboBoxAbility.Items.Add("Larceny");
            this.comboBoxAbility.Items.Add("Stealth");
            this.comboBoxAbility.Items.Add("Bureaucracy");
            this.comboBoxAbility.Items.Add("Linguistics");
            this.comboBoxAbility.Items.Add("Ride");
            this.comboBoxAbility.Items.Add("Sail");
            this.comboBoxAbility.Items.Add("Socialise");
            this.comboBoxAbility.Location = new System.Drawing.Point(132, 1);
            this.comboBoxAbility.Name = "comboBoxAbility";
            this.comboBoxAbility.Size = new System.Drawing.Size(105, 22);
            this.comboBoxAbility.TabIndex = 1;
            this.comboBoxAbility.SelectedIndexChanged += new System.EventHandler(this.comboBoxOnPlay_SelectedIndexChanged);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(3, 56);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(125, 20);
            this.labelInfo.Text = "0 d10 gegen 0";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonWurf
            // 
            this.buttonWurf.Location = new System.Drawing.Point(161, 199);
            this.buttonWurf.Name = "buttonWurf";
            this.buttonWurf.Size = new System.Drawing.Size(72, 43);
            this.buttonWurf.TabIndex = 4;
            this.buttonWurf.Text = "Wurf";
            this.buttonWurf.Click += new System.EventHandler(this.buttonWurf_Click);
            // 
            // comboBoxGrenze
            // 
            this.comboBoxGrenze.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.comboBoxGrenze.Items.Add("1");
            this.comboBoxGrenze.Items.Add("2");
            this.comboBoxGrenze.Items.Add("3");
            this.comboBoxGrenze.Items.Add("4");
            this.comboBoxGrenze.Items.Add("5");
            this.comboBoxGrenze.Items.Add("6");
            this.comboBoxGrenze.Items.Add("7");
            this.comboBoxGrenze.Items.Add("8");
            this.comboBoxGrenze.Items.Add("9");
            this.comboBoxGrenze.Items.Add("10");
            this.comboBoxGrenze.Location = new System.Drawing.Point(191, 54);
            this.comboBoxGrenze.Name = "comboBoxGrenze";
            this.comboBoxGrenze.Size = new System.Drawing.Size(45, 22);
            this.comboBoxGrenze.TabIndex = 5;
            this.comboBoxGrenze.SelectedIndexChanged += new System.EventHandler(this.comboBoxOnPlay_SelectedIndexChanged);
            // 
            // radioButtonSoak
            // 
            this.radioButtonSoak.Location = new System.Drawing.Point(169, 76);
            this.radioButtonSoak.Name = "radioButtonSoak";
            this.radioButtonSoak.Size = new System.Drawing.Size(64, 20);
            this.radioButtonSoak.TabIndex = 7;
            this.radioButtonSoak.TabStop = false;
            this.radioButtonSoak.Text = "Simple";
            this.radioButtonSoak.CheckedChanged += new System.EventHandler(this.comboBoxOnPlay_SelectedIndexChanged);
            // 
            // radioButtonPlay
            // 
            this.radioButtonPlay.Checked = true;
            this.radioButtonPlay.Location = new System.Drawing.Point(169, 102);
            this.radioButtonPlay.Name = "radioButtonPlay";
            this.radioButtonPlay.Size = new System.Drawing.Size(53, 20);
            this.radioButtonPlay.TabIndex = 8;
            this.radioButtonPlay.Text = "Play";
            this.radioButtonPlay.CheckedChanged += new System.EventHandler(this.comboBoxOnPlay_SelectedIndexChanged);
            // 
            // labelErgebniss
            // 
            this.labelErgebniss.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelErgebniss.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelErgebniss.Location = new System.Drawing.Point(3, 76);
            this.labelErgebniss.Name = "labelErgebniss";
            this.labelErgebniss.Size = new System.Drawing.Size(156, 23);
            this.labelErgebniss.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabMaster
            // 
            this.tabMaster.Controls.Add(this.tabPageDice);
            this.tabMaster.Controls.Add(this.tabPageKampf);
            this.tabMaster.Controls.Add(this.tabHealth);
            this.tabMaster.Controls.Add(this.tabEssence);
            this.tabMaster.Location = new System.Drawing.Point(0, 0);
            this.tabMaster.Name = "tabMaster";
            this.tabMaster.SelectedIndex = 0;
            this.tabMaster.Size = new System.Drawing.Size(240, 268);
            this.tabMaster.TabIndex = 14;
            // 
            // tabPageDice
            // 
            this.tabPageDice.BackColor = System.Drawing.Color.Transparent;
            this.tabPageDice.Controls.Add(this.wurfPanelNorm);
            this.tabPageDice.Controls.Add(this.panel1);
            this.tabPageDice.Controls.Add(this.comboBoxSonder);
            this.tabPageDice.Controls.Add(this.numericUpDownDice);
            this.tabPageDice.Controls.Add(this.label1);
            this.tabPageDice.Controls.Add(this.checkBoxWurfHealth);
            this.tabPageDice.Controls.Add(this.label5);
            this.tabPageDice.Controls.Add(this.radioButtonSoak);
            this.tabPageDice.Controls.Add(this.labelErgebniss);
            this.tabPageDice.Controls.Add(this.comboBoxGrenze);
            this.tabPageDice.Controls.Add(this.radioButtonPlay);
            this.tabPageDice.Controls.Add(this.buttonWurf);
            this.tabPageDice.Controls.Add(this.labelInfo);
            this.tabPageDice.Controls.Add(this.comboBoxAbility);
            this.tabPageDice.Controls.Add(this.comboBoxAttribute);
            this.tabPageDice.Controls.Add(this.auraFeldWurf);
            this.tabPageDice.Location = new System.Drawing.Point(0, 0);
            this.tabPageDice.Name = "tabPageDice";
            this.tabPageDice.Size = new System.Drawing.Size(240, 245);
            this.tabPageDice.Text = "Würfeln";
            // 
            // wurfPanelNorm
            // 
            this.wurfPanelNorm.Location = new System.Drawing.Point(3, 102);
            this.wurfPanelNorm.Name = "wurfPanelNorm";
            this.wurfPanelNorm.Size = new System.Drawing.Size(155, 139);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonNormalwurf);
            this.panel1.Controls.Add(this.radioButtonExtrawurf);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(22, 52);
            // 
            // radioButtonNormalwurf
            // 
            this.radioButtonNormalwurf.Checked = true;
            this.radioButtonNormalwurf.Location = new System.Drawing.Point(2, 1);
            this.radioButtonNormalwurf.Name = "radioButtonNormalwurf";
            this.radioButtonNormalwurf.Size = new System.Drawing.Size(18, 20);
            this.radioButtonNormalwurf.TabIndex = 24;
            this.radioButtonNormalwurf.CheckedChanged += new System.EventHandler(this.radioButtonNormalwurf_CheckedChanged);
            // 
            // radioButtonExtrawurf
            // 
            this.radioButtonExtrawurf.Location = new System.Drawing.Point(2, 27);
            this.radioButtonExtrawurf.Name = "radioButtonExtrawurf";
            this.radioButtonExtrawurf.Size = new System.Drawing.Size(18, 20);
            this.radioButtonExtrawurf.TabIndex = 25;
            this.radioButtonExtrawurf.TabStop = false;
            this.radioButtonExtrawurf.CheckedChanged += new System.EventHandler(this.radioButtonExtrawurf_CheckedChanged);
            // 
            // comboBoxSonder
            // 
            this.comboBoxSonder.Location = new System.Drawing.Point(23, 29);
            this.comboBoxSonder.Name = "comboBoxSonder";
            this.comboBoxSonder.Size = new System.Drawing.Size(214, 22);
            this.comboBoxSonder.TabIndex = 23;
            this.comboBoxSonder.SelectedIndexChanged += new System.EventHandler(this.comboBoxSonder_SelectedIndexChanged);
            // 
            // numericUpDownDice
            // 
            this.numericUpDownDice.Location = new System.Drawing.Point(177, 170);
            this.numericUpDownDice.Maximum = new decimal(new int[] {
                            20,
                            0,
                            0,
                            0});
            this.numericUpDownDice.Minimum = new decimal(new int[] {
                            20,
                            0,
                            0,
                            -2147483648});
            this.numericUpDownDice.Name = "numericUpDownDice";
            this.numericUpDownDice.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownDice.TabIndex = 19;
            this.numericUpDownDice.ValueChanged += new System.EventHandler(this.numericUpDownDice_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(177, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 20);
            this.label1.Text = "Mod";
            // 
            // checkBoxWurfHealth
            // 
            this.checkBoxWurfHealth.Checked = true;
            this.checkBoxWurfHealth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWurfHealth.Location = new System.Drawing.Point(169, 128);
            this.checkBoxWurfHealth.Name = "checkBoxWurfHealth";
            this.checkBoxWurfHealth.Size = new System.Drawing.Size(64, 20);
            this.checkBoxWurfHealth.TabIndex = 17;
            this.checkBoxWurfHealth.Text = "Health";
            this.checkBoxWurfHealth.CheckStateChanged += new System.EventHandler(this.checkBoxWurfHealth_CheckStateChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(140, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            this.label5.Text = "Grenze";
            // 
            // auraFeldWurf
            // 
            this.auraFeldWurf.BackColor = System.Drawing.Color.White;
            this.auraFeldWurf.Image = ((System.Drawing.Image)(resources.GetObject("auraFeldWurf.Image")));
            this.auraFeldWurf.Location = new System.Drawing.Point(0, 0);
            this.auraFeldWurf.MotesSpent = 0;
            this.auraFeldWurf.Name = "auraFeldWurf";
            this.auraFeldWurf.Size = new System.Drawing.Size(240, 245);
            // 
            // tabPageKampf
            // 
            this.tabPageKampf.BackColor = System.Drawing.Color.Transparent;
            this.tabPageKampf.Controls.Add(this.wurfPanelKampf);
            this.tabPageKampf.Controls.Add(this.butAction);
            this.tabPageKampf.Controls.Add(this.labSoakB);
            this.tabPageKampf.Controls.Add(this.labSoakL);
            this.tabPageKampf.Controls.Add(this.labSoakA);
            this.tabPageKampf.Controls.Add(this.labPDV);
            this.tabPageKampf.Controls.Add(this.labAktion);
            this.tabPageKampf.Controls.Add(this.labDDV);
            this.tabPageKampf.Controls.Add(this.checkBoxKampfHealth);
            this.tabPageKampf.Controls.Add(this.numericUpDownKampf);
            this.tabPageKampf.Controls.Add(this.radioButtonLethal);
            this.tabPageKampf.Controls.Add(this.radioButtonAggravated);
            this.tabPageKampf.Controls.Add(this.radioButtonBash);
            this.tabPageKampf.Controls.Add(this.comboBoxArmor);
            this.tabPageKampf.Controls.Add(this.labelKampfergebniss);
            this.tabPageKampf.Controls.Add(this.buttonSchaden);
            this.tabPageKampf.Controls.Add(this.buttonAngriff);
            this.tabPageKampf.Controls.Add(this.comboBoxKampfwaffe);
            this.tabPageKampf.Controls.Add(this.buttonIni);
            this.tabPageKampf.Controls.Add(this.auraFeldKampf);
            this.tabPageKampf.Location = new System.Drawing.Point(0, 0);
            this.tabPageKampf.Name = "tabPageKampf";
            this.tabPageKampf.Size = new System.Drawing.Size(240, 245);
            this.tabPageKampf.Text = "Kampf";
            // 
            // butAction
            // 
            this.butAction.Location = new System.Drawing.Point(182, 222);
            this.butAction.Name = "butAction";
            this.butAction.Size = new System.Drawing.Size(51, 20);
            this.butAction.TabIndex = 33;
            this.butAction.Text = "Aktion";
            this.butAction.Click += new System.EventHandler(this.butAction_Click);
            // 
            // labSoakB
            // 
            this.labSoakB.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labSoakB.Location = new System.Drawing.Point(163, 96);
            this.labSoakB.Name = "labSoakB";
            this.labSoakB.Size = new System.Drawing.Size(73, 20);
            this.labSoakB.Text = "Soak B";
            // 
            // labSoakL
            // 
            this.labSoakL.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labSoakL.Location = new System.Drawing.Point(163, 116);
            this.labSoakL.Name = "labSoakL";
            this.labSoakL.Size = new System.Drawing.Size(73, 20);
            this.labSoakL.Text = "Soak L";
            // 
            // labSoakA
            // 
            this.labSoakA.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labSoakA.Location = new System.Drawing.Point(163, 136);
            this.labSoakA.Name = "labSoakA";
            this.labSoakA.Size = new System.Drawing.Size(73, 20);
            this.labSoakA.Text = "Soak A";
            // 
            // labPDV
            // 
            this.labPDV.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labPDV.Location = new System.Drawing.Point(164, 76);
            this.labPDV.Name = "labPDV";
            this.labPDV.Size = new System.Drawing.Size(73, 20);
            this.labPDV.Text = "Parry DV";
            // 
            // labAktion
            // 
            this.labAktion.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labAktion.Location = new System.Drawing.Point(131, 31);
            this.labAktion.Name = "labAktion";
            this.labAktion.Size = new System.Drawing.Size(106, 22);
            this.labAktion.Text = "Aktion bei";
            // 
            // labDDV
            // 
            this.labDDV.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labDDV.Location = new System.Drawing.Point(164, 56);
            this.labDDV.Name = "labDDV";
            this.labDDV.Size = new System.Drawing.Size(73, 17);
            this.labDDV.Text = "Dodge DV";
            // 
            // checkBoxKampfHealth
            // 
            this.checkBoxKampfHealth.Checked = true;
            this.checkBoxKampfHealth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxKampfHealth.Location = new System.Drawing.Point(5, 196);
            this.checkBoxKampfHealth.Name = "checkBoxKampfHealth";
            this.checkBoxKampfHealth.Size = new System.Drawing.Size(50, 20);
            this.checkBoxKampfHealth.TabIndex = 21;
            this.checkBoxKampfHealth.Text = "HL";
            this.checkBoxKampfHealth.CheckStateChanged += new System.EventHandler(this.checkBoxKampfHealth_CheckStateChanged);
            // 
            // numericUpDownKampf
            // 
            this.numericUpDownKampf.Location = new System.Drawing.Point(61, 196);
            this.numericUpDownKampf.Maximum = new decimal(new int[] {
                            20,
                            0,
                            0,
                            0});
            this.numericUpDownKampf.Minimum = new decimal(new int[] {
                            20,
                            0,
                            0,
                            -2147483648});
            this.numericUpDownKampf.Name = "numericUpDownKampf";
            this.numericUpDownKampf.Size = new System.Drawing.Size(55, 22);
            this.numericUpDownKampf.TabIndex = 18;
            this.numericUpDownKampf.ValueChanged += new System.EventHandler(this.numericUpDownKampf_ValueChanged);
            // 
            // radioButtonLethal
            // 
            this.radioButtonLethal.Location = new System.Drawing.Point(167, 198);
            this.radioButtonLethal.Name = "radioButtonLethal";
            this.radioButtonLethal.Size = new System.Drawing.Size(33, 20);
            this.radioButtonLethal.TabIndex = 15;
            this.radioButtonLethal.Text = "L";
            this.radioButtonLethal.CheckedChanged += new System.EventHandler(this.radioButtonLethal_CheckedChanged);
            // 
            // radioButtonAggravated
            // 
            this.radioButtonAggravated.Location = new System.Drawing.Point(199, 198);
            this.radioButtonAggravated.Name = "radioButtonAggravated";
            this.radioButtonAggravated.Size = new System.Drawing.Size(34, 20);
            this.radioButtonAggravated.TabIndex = 14;
            this.radioButtonAggravated.Text = "A";
            this.radioButtonAggravated.CheckedChanged += new System.EventHandler(this.radioButtonAggravated_CheckedChanged);
            // 
            // radioButtonBash
            // 
            this.radioButtonBash.Location = new System.Drawing.Point(137, 198);
            this.radioButtonBash.Name = "radioButtonBash";
            this.radioButtonBash.Size = new System.Drawing.Size(34, 20);
            this.radioButtonBash.TabIndex = 13;
            this.radioButtonBash.Text = "B";
            this.radioButtonBash.CheckedChanged += new System.EventHandler(this.radioButtonBash_CheckedChanged);
            // 
            // comboBoxArmor
            // 
            this.comboBoxArmor.Location = new System.Drawing.Point(3, 31);
            this.comboBoxArmor.Name = "comboBoxArmor";
            this.comboBoxArmor.Size = new System.Drawing.Size(122, 22);
            this.comboBoxArmor.TabIndex = 8;
            this.comboBoxArmor.SelectedIndexChanged += new System.EventHandler(this.comboBoxArmor_SelectedIndexChanged);
            // 
            // labelKampfergebniss
            // 
            this.labelKampfergebniss.BackColor = System.Drawing.Color.White;
            this.labelKampfergebniss.Location = new System.Drawing.Point(3, 56);
            this.labelKampfergebniss.Name = "labelKampfergebniss";
            this.labelKampfergebniss.Size = new System.Drawing.Size(155, 17);
            this.labelKampfergebniss.Text = "Ergebnis";
            this.labelKampfergebniss.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonSchaden
            // 
            this.buttonSchaden.Location = new System.Drawing.Point(86, 222);
            this.buttonSchaden.Name = "buttonSchaden";
            this.buttonSchaden.Size = new System.Drawing.Size(90, 20);
            this.buttonSchaden.TabIndex = 4;
            this.buttonSchaden.Text = "Schaden";
            this.buttonSchaden.Click += new System.EventHandler(this.buttonSchaden_Click);
            // 
            // buttonAngriff
            // 
            this.buttonAngriff.Location = new System.Drawing.Point(3, 222);
            this.buttonAngriff.Name = "buttonAngriff";
            this.buttonAngriff.Size = new System.Drawing.Size(77, 20);
            this.buttonAngriff.TabIndex = 3;
            this.buttonAngriff.Text = "Angriff";
            this.buttonAngriff.Click += new System.EventHandler(this.buttonAngriff_Click);
            // 
            // comboBoxKampfwaffe
            // 
            this.comboBoxKampfwaffe.Location = new System.Drawing.Point(3, 3);
            this.comboBoxKampfwaffe.Name = "comboBoxKampfwaffe";
            this.comboBoxKampfwaffe.Size = new System.Drawing.Size(122, 22);
            this.comboBoxKampfwaffe.TabIndex = 1;
            this.comboBoxKampfwaffe.SelectedIndexChanged += new System.EventHandler(this.comboBoxKampfwaffe_SelectedIndexChanged);
            // 
            // buttonIni
            // 
            this.buttonIni.Location = new System.Drawing.Point(131, 3);
            this.buttonIni.Name = "buttonIni";
            this.buttonIni.Size = new System.Drawing.Size(106, 22);
            this.buttonIni.TabIndex = 0;
            this.buttonIni.Text = "Neue Runde";
            this.buttonIni.Click += new System.EventHandler(this.buttonIni_Click);
            // 
            // auraFeldKampf
            // 
            this.auraFeldKampf.BackColor = System.Drawing.Color.White;
            this.auraFeldKampf.Image = ((System.Drawing.Image)(resources.GetObject("auraFeldKampf.Image")));
            this.auraFeldKampf.Location = new System.Drawing.Point(0, -2);
            this.auraFeldKampf.MotesSpent = 0;
            this.auraFeldKampf.Name = "auraFeldKampf";
            this.auraFeldKampf.Size = new System.Drawing.Size(240, 245);
            // 
            // tabHealth
            // 
            this.tabHealth.BackColor = System.Drawing.Color.Transparent;
            this.tabHealth.Controls.Add(this.labelHealthStatus);
            this.tabHealth.Controls.Add(this.buttonAMinus);
            this.tabHealth.Controls.Add(this.buttonAPlus);
            this.tabHealth.Controls.Add(this.label4);
            this.tabHealth.Controls.Add(this.buttonLMinus);
            this.tabHealth.Controls.Add(this.buttonLPlus);
            this.tabHealth.Controls.Add(this.label3);
            this.tabHealth.Controls.Add(this.buttonBMinus);
            this.tabHealth.Controls.Add(this.buttonBPlus);
            this.tabHealth.Controls.Add(this.label2);
            this.tabHealth.Controls.Add(this.theHealthPanel);
            this.tabHealth.Controls.Add(this.auraFeldHealth);
            this.tabHealth.Location = new System.Drawing.Point(0, 0);
            this.tabHealth.Name = "tabHealth";
            this.tabHealth.Size = new System.Drawing.Size(232, 242);
            this.tabHealth.Text = "Health";
            // 
            // labelHealthStatus
            // 
            this.labelHealthStatus.Location = new System.Drawing.Point(137, 95);
            this.labelHealthStatus.Name = "labelHealthStatus";
            this.labelHealthStatus.Size = new System.Drawing.Size(95, 17);
            // 
            // buttonAMinus
            // 
            this.buttonAMinus.Location = new System.Drawing.Point(209, 63);
            this.buttonAMinus.Name = "buttonAMinus";
            this.buttonAMinus.Size = new System.Drawing.Size(24, 22);
            this.buttonAMinus.TabIndex = 12;
            this.buttonAMinus.Text = "-";
            this.buttonAMinus.Click += new System.EventHandler(this.buttonAMinus_Click);
            // 
            // buttonAPlus
            // 
            this.buttonAPlus.Location = new System.Drawing.Point(179, 63);
            this.buttonAPlus.Name = "buttonAPlus";
            this.buttonAPlus.Size = new System.Drawing.Size(24, 22);
            this.buttonAPlus.TabIndex = 11;
            this.buttonAPlus.Text = "+";
            this.buttonAPlus.Click += new System.EventHandler(this.buttonAPlus_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(137, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 22);
            this.label4.Text = "Aggr.";
            // 
            // buttonLMinus
            // 
            this.buttonLMinus.Location = new System.Drawing.Point(209, 35);
            this.buttonLMinus.Name = "buttonLMinus";
            this.buttonLMinus.Size = new System.Drawing.Size(24, 22);
            this.buttonLMinus.TabIndex = 8;
            this.buttonLMinus.Text = "-";
            this.buttonLMinus.Click += new System.EventHandler(this.buttonLMinus_Click);
            // 
            // buttonLPlus
            // 
            this.buttonLPlus.Location = new System.Drawing.Point(179, 35);
            this.buttonLPlus.Name = "buttonLPlus";
            this.buttonLPlus.Size = new System.Drawing.Size(24, 22);
            this.buttonLPlus.TabIndex = 7;
            this.buttonLPlus.Text = "+";
            this.buttonLPlus.Click += new System.EventHandler(this.buttonLPlus_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(137, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 22);
            this.label3.Text = "Lethl";
            // 
            // buttonBMinus
            // 
            this.buttonBMinus.Location = new System.Drawing.Point(209, 7);
            this.buttonBMinus.Name = "buttonBMinus";
            this.buttonBMinus.Size = new System.Drawing.Size(24, 22);
            this.buttonBMinus.TabIndex = 3;
            this.buttonBMinus.Text = "-";
            this.buttonBMinus.Click += new System.EventHandler(this.buttonBMinus_Click);
            // 
            // buttonBPlus
            // 
            this.buttonBPlus.Location = new System.Drawing.Point(179, 7);
            this.buttonBPlus.Name = "buttonBPlus";
            this.buttonBPlus.Size = new System.Drawing.Size(24, 22);
            this.buttonBPlus.TabIndex = 2;
            this.buttonBPlus.Text = "+";
            this.buttonBPlus.Click += new System.EventHandler(this.buttonBPlus_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(137, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 22);
            this.label2.Text = "Bash";
            // 
            // theHealthPanel
            // 
            healthLevel1.AggavatedDots = 0;
            healthLevel1.BashDots = 0;
            healthLevel1.LethalDots = 0;
            healthLevel1.Level = "-1";
            healthLevel1.MaxDots = 2;
            this.theHealthPanel.LevelEins = healthLevel1;
            healthLevel2.AggavatedDots = 0;
            healthLevel2.BashDots = 0;
            healthLevel2.LethalDots = 0;
            healthLevel2.Level = "Inc";
            healthLevel2.MaxDots = 1;
            this.theHealthPanel.LevelInc = healthLevel2;
            healthLevel3.AggavatedDots = 0;
            healthLevel3.BashDots = 0;
            healthLevel3.LethalDots = 0;
            healthLevel3.Level = "-0";
            healthLevel3.MaxDots = 1;
            this.theHealthPanel.LevelNull = healthLevel3;
            healthLevel4.AggavatedDots = 0;
            healthLevel4.BashDots = 0;
            healthLevel4.LethalDots = 0;
            healthLevel4.Level = "-4";
            healthLevel4.MaxDots = 1;
            this.theHealthPanel.LevelVier = healthLevel4;
            healthLevel5.AggavatedDots = 0;
            healthLevel5.BashDots = 0;
            healthLevel5.LethalDots = 0;
            healthLevel5.Level = "-2";
            healthLevel5.MaxDots = 2;
            this.theHealthPanel.LevelZwei = healthLevel5;
            this.theHealthPanel.Location = new System.Drawing.Point(7, 7);
            this.theHealthPanel.Name = "theHealthPanel";
            this.theHealthPanel.Size = new System.Drawing.Size(124, 169);
            // 
            // auraFeldHealth
            // 
            this.auraFeldHealth.BackColor = System.Drawing.Color.White;
            this.auraFeldHealth.Location = new System.Drawing.Point(0, 0);
            this.auraFeldHealth.MotesSpent = 0;
            this.auraFeldHealth.Name = "auraFeldHealth";
            this.auraFeldHealth.Size = new System.Drawing.Size(240, 245);
            // 
            // tabEssence
            // 
            this.tabEssence.Controls.Add(this.butEssPeriMinus);
            this.tabEssence.Controls.Add(this.butEssPeriPlus);
            this.tabEssence.Controls.Add(this.butEssPersMinus);
            this.tabEssence.Controls.Add(this.butEssPersPlus);
            this.tabEssence.Controls.Add(this.labEssPeripheral);
            this.tabEssence.Controls.Add(this.labEssPersonal);
            this.tabEssence.Controls.Add(this.label6);
            this.tabEssence.Controls.Add(this.lab5);
            this.tabEssence.Controls.Add(this.m_auraFeld);
            this.tabEssence.Location = new System.Drawing.Point(0, 0);
            this.tabEssence.Name = "tabEssence";
            this.tabEssence.Size = new System.Drawing.Size(232, 242);
            this.tabEssence.Text = "Essence";
            // 
            // butEssPeriMinus
            // 
            this.butEssPeriMinus.Location = new System.Drawing.Point(213, 24);
            this.butEssPeriMinus.Name = "butEssPeriMinus";
            this.butEssPeriMinus.Size = new System.Drawing.Size(20, 18);
            this.butEssPeriMinus.TabIndex = 9;
            this.butEssPeriMinus.Text = "-";
            this.butEssPeriMinus.Click += new System.EventHandler(this.butEssPeriMinus_Click);
            // 
            // butEssPeriPlus
            // 
            this.butEssPeriPlus.Location = new System.Drawing.Point(187, 24);
            this.butEssPeriPlus.Name = "butEssPeriPlus";
            this.butEssPeriPlus.Size = new System.Drawing.Size(20, 18);
            this.butEssPeriPlus.TabIndex = 8;
            this.butEssPeriPlus.Text = "+";
            this.butEssPeriPlus.Click += new System.EventHandler(this.butEssPeriPlus_Click);
            // 
            // butEssPersMinus
            // 
            this.butEssPersMinus.Location = new System.Drawing.Point(213, 4);
            this.butEssPersMinus.Name = "butEssPersMinus";
            this.butEssPersMinus.Size = new System.Drawing.Size(20, 18);
            this.butEssPersMinus.TabIndex = 7;
            this.butEssPersMinus.Text = "-";
            this.butEssPersMinus.Click += new System.EventHandler(this.butEssPersMinus_Click);
            // 
            // butEssPersPlus
            // 
            this.butEssPersPlus.Location = new System.Drawing.Point(187, 4);
            this.butEssPersPlus.Name = "butEssPersPlus";
            this.butEssPersPlus.Size = new System.Drawing.Size(20, 18);
            this.butEssPersPlus.TabIndex = 6;
            this.butEssPersPlus.Text = "+";
            this.butEssPersPlus.Click += new System.EventHandler(this.butEssPersPlus_Click);
            // 
            // labEssPeripheral
            // 
            this.labEssPeripheral.BackColor = System.Drawing.Color.Transparent;
            this.labEssPeripheral.Location = new System.Drawing.Point(119, 24);
            this.labEssPeripheral.Name = "labEssPeripheral";
            this.labEssPeripheral.Size = new System.Drawing.Size(62, 20);
            // 
            // labEssPersonal
            // 
            this.labEssPersonal.BackColor = System.Drawing.Color.Transparent;
            this.labEssPersonal.Location = new System.Drawing.Point(119, 4);
            this.labEssPersonal.Name = "labEssPersonal";
            this.labEssPersonal.Size = new System.Drawing.Size(62, 20);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(7, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 20);
            this.label6.Text = "Peripheral Motes:";
            // 
            // lab5
            // 
            this.lab5.BackColor = System.Drawing.Color.Transparent;
            this.lab5.Location = new System.Drawing.Point(7, 4);
            this.lab5.Name = "lab5";
            this.lab5.Size = new System.Drawing.Size(106, 20);
            this.lab5.Text = "Personal Motes:";
            // 
            // m_auraFeld
            // 
            this.m_auraFeld.BackColor = System.Drawing.Color.Transparent;
            this.m_auraFeld.Location = new System.Drawing.Point(0, 0);
            this.m_auraFeld.MotesSpent = 0;
            this.m_auraFeld.Name = "m_auraFeld";
            this.m_auraFeld.Size = new System.Drawing.Size(240, 245);
            // 
            // wurfPanelKampf
            // 
            this.wurfPanelKampf.Location = new System.Drawing.Point(0, 76);
            this.wurfPanelKampf.Name = "wurfPanelKampf";
            this.wurfPanelKampf.Size = new System.Drawing.Size(157, 120);
            // 
            // ExPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabMaster);
            this.Menu = this.mainMenu;
            this.Name = "ExPlayer";
            this.Text = "Exalted Player";
            this.Load += new System.EventHandler(this.ExPlayer_Load);
            this.tabMaster.ResumeLayout(false);
            this.tabPageDice.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageKampf.ResumeLayout(false);
            this.tabHealth.ResumeLayout(false);
            this.tabEssence.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Base
        /// <summary>
        /// The setter always rewrites labAktion, so writing m_restTicks directly would leave the
        /// label stale. Negative values are stored and shown as they are.
        /// </summary>
        public int RestTicks
        {
            get
            {
                return m_restTicks;
            }

            set
            {
                m_restTicks = value;
                labAktion.Text = string.Format("Aktion bei {0}", m_restTicks);
            }
        }

        /// <summary>
        /// Returns the panel instance itself, so callers can change injuries. The labels on this
        /// form only refresh through neueHealth.
        /// </summary>
        public ExaltedControls.HealthPanel Health
        {
            get
            {
                return this.theHealthPanel;
            }
        }

        /// <summary>
        /// The setter redraws both DV labels. For example, DodgeDV 4 with DVPen 2 shows "Dodge DV
        /// 2". Both DV properties read m_charakter, so Charakter must be set first.
        /// </summary>
        public int DVPen
        {
            get
            {
                return m_DVPen;
            }

            set
            {
                m_DVPen = value;
                labDDV.Text = string.Format("Dodge DV {0}", DodgeDV - m_DVPen);
                labPDV.Text = string.Format("Parry DV {0}", ParryDV - m_DVPen);
            }
        }
        #endregion

        internal ExaltedCharacter Charakter
        {
            get
            {
                return m_charakter;
            }
            set
            {
                // Each list below is rebuilt from the new character. Any earlier selections are
                // dropped when the items are cleared.
                m_charakter = value;

                comboBoxKampfwaffe.Items.Clear();
                for (int i = 0; i < m_charakter.Waffen.Length; i++)
                {
                    comboBoxKampfwaffe.Items.Add(string.Format(
                        "{0} ({1})",
                        m_charakter.Waffen[i].Waffe,
                        m_charakter.Waffen[i].Speed));
                }

                // Selecting an index raises SelectedIndexChanged, which recomputes the attack
                // text, the damage kind and the DV/soak labels. Index 1 requires the character to
                // have at least two weapons.
                comboBoxKampfwaffe.SelectedIndex = 1;

                comboBoxArmor.Items.Clear();
                for (int i = 0; i < m_charakter.Armor.Length; i++)
                {
                    comboBoxArmor.Items.Add(m_charakter.Armor[i].Ruestung);
                }

                // Requires at least one armor entry. MobPen and the soak properties only read
                // entries above index 0, so entry 0 acts as wearing no armor.
                comboBoxArmor.SelectedIndex = 0;

                // Only four of the five levels take the character's maxima. LevelVier keeps the
                // MaxDots of 1 assigned in InitializeComponent.
                this.theHealthPanel.LevelNull.MaxDots = m_charakter.HealthNull.MaxDots;
                this.theHealthPanel.LevelEins.MaxDots = m_charakter.HealthEins.MaxDots;
                this.theHealthPanel.LevelZwei.MaxDots = m_charakter.HealthZwei.MaxDots;
                this.theHealthPanel.LevelInc.MaxDots = m_charakter.HealthInc.MaxDots;

                // The item order must match the stat indices, because dice() passes the selected
                // index straight to getStat.
                comboBoxAbility.Items.Clear();

                for (int i = 0; i < ExaltedCharacter.fixAbility.Length; i++)
                {
                    comboBoxAbility.Items.Add(string.Format(
                        "{0} {1}",
                        ExaltedCharacter.fixAbility[i],
                        m_charakter.getStat(enStatType.stAbility, i).NowDots));
                }

                comboBoxAttribute.Items.Clear();

                for (int i = 0; i < ExaltedCharacter.fixAttribute.Length; i++)
                {
                    comboBoxAttribute.Items.Add(string.Format(
                        "{0} {1}",
                        ExaltedCharacter.fixAttribute[i],
                        m_charakter.getStat(enStatType.stAttribute, i).NowDots));
                }

                // The format string puts the name ({1}) before the value ({0}), the reverse of the
                // argument order.
                comboBoxSonder.Items.Clear();

                for (int i = 0; i < ExaltedCharacter.fixSonder.Length; i++)
                {
                    comboBoxSonder.Items.Add(string.Format(
                        "{1} {0}",
                        m_charakter.SonstWert[i],
                        ExaltedCharacter.fixSonder[i]));
                }

                // Now that free motes are known, the mote labels can be filled; setMotes skips
                // them while no character is set.
                setMotes();
            }
        }

        public int MotesPersonalSpent
        {
            get
            {
                return m_motesPersonalSpent;
            }

            set
            {
                // The value is stored unchecked; setMotes then refreshes the labels and the aura
                // fields.
                m_motesPersonalSpent = value;
                setMotes();
            }
        }

        public int MotesPeripheralSpent
        {
            get
            {
                return m_motesPeripheralSpent;
            }

            set
            {
                // Stored unchecked like the personal counter. This is the only count the aura
                // fields display.
                m_motesPeripheralSpent = value;
                setMotes();
            }
        }

        /// <summary>
        /// Shows the remaining motes out of the free motes for each pool. For example, 12 free with
        /// 3 spent reads "9 von 12". The labels update only once a character exists, but the four
        /// aura fields always receive the peripheral count, and personal spending never reaches
        /// them.
        /// </summary>
        private void setMotes()
        {
            if (m_charakter != null)
            {
                int frei = m_charakter.FreePeripheralMotes;
                labEssPeripheral.Text = string.Format(
                    "{0} von {1}",
                    frei - m_motesPeripheralSpent,
                    frei);
                frei = m_charakter.FreePersonalMotes;
                labEssPersonal.Text = string.Format(
                    "{0} von {1}",
                    frei - m_motesPersonalSpent,
                    frei);
            }

            m_auraFeld.MotesSpent = m_motesPeripheralSpent;
            auraFeldHealth.MotesSpent = m_motesPeripheralSpent;
            auraFeldKampf.MotesSpent = m_motesPeripheralSpent;
            auraFeldWurf.MotesSpent = m_motesPeripheralSpent;
        }

        public ExPlayer()
        {
            m_angriffserfolge = 0;
            m_schadensart = 0;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The aura fields can only be initialised after InitializeComponent has created them.
            m_auraFeld.init();
            auraFeldHealth.init();
            auraFeldKampf.init();
            auraFeldWurf.init();

            // Each aura field covers its whole tab, and its Paint event forwards to that tab's
            // panel backPaint. The essence tab's m_auraFeld has no such link.
            auraFeldHealth.Paint += this.theHealthPanel.backPaint;
            auraFeldKampf.Paint += this.wurfPanelKampf.backPaint;
            auraFeldWurf.Paint += this.wurfPanelNorm.backPaint;
        }

        private void menuItemClose_Click(object sender, System.EventArgs e)
        {
            // Sets DialogResult to OK and hides the form instead of disposing it, so character,
            // ticks and motes remain for the next time it is shown.
            this.DialogResult = DialogResult.OK;
            Hide();
        }

        #region Würfeln
        /// <summary>
        /// Wraps an embedded sound resource in a MemoryStream for Program.playSound. The stream is
        /// not disposed here.
        /// </summary>
        private Stream getStream(byte[] p)
        {
            return new MemoryStream(p);
        }
        #endregion

        #region Play origin wechseln
        /// <summary>
        /// Shared by attribute, ability, threshold and both Simple/Play radios. It reconfigures the
        /// cup without rolling. Grenze is the selected index + 1, so index 6 gives 7. ZehnDoppelt
        /// is cleared only when Simple is checked. Switching radios raises CheckedChanged on both
        /// buttons, so this runs twice with the same outcome.
        /// </summary>
        private void comboBoxOnPlay_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            wurfPanelNorm.Becher.EinsPatzt = false;
            wurfPanelNorm.Becher.Grenze = comboBoxGrenze.SelectedIndex + 1;
            if (radioButtonSoak.Checked)
            {
                wurfPanelNorm.Becher.ZehnDoppelt = false;
            }
            else
            {
                wurfPanelNorm.Becher.ZehnDoppelt = true;
            }

            becherNeu();
        }

        private void comboBoxOffPlay_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            wurfPanelNorm.Becher.EinsPatzt = false;
            wurfPanelNorm.Becher.Grenze = comboBoxGrenze.SelectedIndex + 1;
            if (radioButtonSoak.Checked)
            {
                wurfPanelNorm.Becher.ZehnDoppelt = false;
            }
            else
            {
                wurfPanelNorm.Becher.ZehnDoppelt = true;
            }

            becherNeu();
        }
        #endregion

        #region becher aktualisieren

        /// <summary>
        /// This and the next three handlers only rebuild the cup preview through becherNeu; none of
        /// them rolls.
        /// </summary>
        private void numericUpDownDice_ValueChanged(object sender, System.EventArgs e)
        {
            becherNeu();
        }

        private void radioButtonExtrawurf_CheckedChanged(object sender, System.EventArgs e)
        {
            becherNeu();
        }

        private void radioButtonNormalwurf_CheckedChanged(object sender, System.EventArgs e)
        {
            becherNeu();
        }

        private void comboBoxSonder_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            becherNeu();
        }

        /// <summary>
        /// The cup count is reassigned only when the pool differs. The info text and the result
        /// label are then refreshed from the cup's current state. dice() has no side effects, so
        /// its two calls agree.
        /// </summary>
        private void becherNeu()
        {
            if (dice() != wurfPanelNorm.Becher.WuerfelAnzahl)
            {
                wurfPanelNorm.Becher.WuerfelAnzahl = dice();
            }

            labelInfo.Text = this.generateText();
            wurfPanelNorm.Invalidate();
            labelErgebniss.Text = wurfPanelNorm.Becher.ToString();
        }

        private void checkBoxWurfHealth_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Only the info text follows the health checkbox. The cup keeps its old dice count
            // until becherNeu runs again or Wurf is pressed.
            labelInfo.Text = this.generateText();
        }
        #endregion

        #region Kampfrunde
        private void buttonIni_Click(object sender, System.EventArgs e)
        {
            // Initiative is the pool plus xDy(1, 10). For example, pool 6 and a result of 4 gives
            // RestTicks 10. A new round also clears DVPen, and "!" marks the attack button when
            // fewer ticks remain than the weapon's speed.
            RestTicks = InitiativeWuerfel + wurfPanelKampf.Becher.xDy(1, 10);
            DVPen = 0;
            buttonAngriff.Text = string.Format(
                "Angriff {0}{1}",
                AngriffWuerfel,
                (RestTicks < AngriffSpeed) ? "!" : "");
            Program.playSound(getStream(Exalter.Properties.Resources.dice));
        }

        /// <summary>
        /// Successes of the last attack roll. They are added into SchadenWuerfel, so the setter
        /// refreshes the damage button text.
        /// </summary>
        public int Angriffserfolge
        {
            get
            {
                return m_angriffserfolge;
            }

            set
            {
                m_angriffserfolge = value;
                buttonSchaden.Text = string.Format("Schaden {0}", SchadenWuerfel);
            }
        }

        private int m_angriffserfolge;

        private void buttonAngriff_Click(object sender, System.EventArgs e)
        {
            // The combat cup is shared by attack and damage rolls. Attacks turn ZehnDoppelt on and
            // reuse the dice tab's threshold.
            wurfPanelKampf.Becher.ZehnDoppelt = true;
            wurfPanelKampf.Becher.WuerfelAnzahl = AngriffWuerfel;
            wurfPanelKampf.Becher.Grenze = comboBoxGrenze.SelectedIndex + 1;
            wurfPanelKampf.Becher.EinsPatzt = false;
            wurfPanelKampf.Becher.wuerfeln();
            Program.playSound(getStream(Exalter.Properties.Resources.dice1));
            wurfPanelKampf.Invalidate();
            labelKampfergebniss.Text = wurfPanelKampf.Becher.ToString();
            // Stored so that the next damage roll adds these successes.
            Angriffserfolge = wurfPanelKampf.Becher.Erfolge;
            // An attack costs the weapon's speed in ticks and adds one to the DV penalty. For
            // example, 10 ticks with speed 5 leave 5; "!" appears only once fewer than 5 remain.
            RestTicks -= AngriffSpeed;
            DVPen += 1;
            buttonAngriff.Text = string.Format("Angriff {0}{1}", AngriffWuerfel, (RestTicks < AngriffSpeed) ? "!" : "");
        }

        private void buttonSchaden_Click(object sender, System.EventArgs e)
        {
            // With no weapon selected, nothing is rolled and the result label keeps its text.
            if (comboBoxKampfwaffe.SelectedIndex < 0)
            {
                return;
            }

            // Damage rolls clear ZehnDoppelt, unlike attack rolls.
            wurfPanelKampf.Becher.ZehnDoppelt = false;
            wurfPanelKampf.Becher.Grenze = comboBoxGrenze.SelectedIndex + 1;
            wurfPanelKampf.Becher.EinsPatzt = false;
            string tl = "";
            wurfPanelKampf.Becher.WuerfelAnzahl = SchadenWuerfel;
            wurfPanelKampf.Becher.wuerfeln();
            Program.playSound(getStream(Exalter.Properties.Resources.dice));
            // Zero or fewer successes give "Kein Schaden". Otherwise the checked damage radio
            // picks the label, and if none is checked tl stays empty.
            if (wurfPanelKampf.Becher.Erfolge <= 0)
            {
                tl = "Kein Schaden";
            }
            else if (radioButtonBash.Checked)
            {
                tl += string.Format("Bash {0} ", wurfPanelKampf.Becher.Erfolge);
            }
            else if (radioButtonLethal.Checked)
            {
                tl += string.Format("Lethal {0} ", wurfPanelKampf.Becher.Erfolge);
            }
            else if (radioButtonAggravated.Checked)
            {
                tl += string.Format("Agg. {0}", wurfPanelKampf.Becher.Erfolge);
            }

            wurfPanelKampf.Invalidate();
            labelKampfergebniss.Text = tl;
            // Successes are consumed, so a second damage roll without a new attack gets no bonus
            // from them.
            Angriffserfolge = 0;
        }

        /// <summary>
        /// The selected weapon's damage value for the chosen kind, added to the damage pool. The
        /// setter refreshes the damage button.
        /// </summary>
        public int Schadensart
        {
            get
            {
                return m_schadensart;
            }

            set
            {
                m_schadensart = value;
                buttonSchaden.Text = string.Format("Schaden {0}", SchadenWuerfel);
            }
        }

        private int m_schadensart;

        /// <summary>
        /// Strength + damage value + attack successes + modifier, minus the health penalty when HL
        /// is checked. For example, 3 + 2 + 4 + 0 - 1 = 8.
        /// </summary>
        internal int SchadenWuerfel
        {
            get
            {
                return m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stStrength).NowDots
                    + Schadensart
                    + Angriffserfolge
                    + (int)numericUpDownKampf.Value
                    - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
            }
        }

        /// <summary>
        /// The dot sum is divided by 2.0 so that Ceiling rounds half up before the armor penalty is
        /// taken off. For example, Dex 3, Dodge 2 and Essence 2 give ceil(3.5) = 4, and MobPen 1
        /// leaves 3.
        /// </summary>
        internal int DodgeDV
        {
            get
            {
                return (int)System.Math.Ceiling(
                    (m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stDexterity).NowDots
                        + m_charakter.getStat(enStatType.stAbility, (int)enAbility.stDodge).NowDots
                        + m_charakter.Essence) / 2.0)
                    - MobPen;
            }
        }

        /// <summary>
        /// Only entries above index 0 count, so armor entry 0 always yields 0.
        /// </summary>
        internal int MobPen
        {
            get
            {
                if (comboBoxArmor.SelectedIndex > 0)
                {
                    return m_charakter.Armor[comboBoxArmor.SelectedIndex].MobPen;
                }

                return 0;
            }
        }

        /// <summary>
        /// Zero without a weapon or for a ranged weapon. Otherwise it is half of defence +
        /// Dexterity + the weapon's ability, rounded up; for example, 1 + 3 + 3 = 7 gives 4.
        /// </summary>
        internal int ParryDV
        {
            get
            {
                if (comboBoxKampfwaffe.SelectedIndex < 0)
                {
                    return 0;
                }

                Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

                if (waffe.istFernwaffe)
                {
                    return 0;
                }
                
                return (int)System.Math.Ceiling(
                    (waffe.Defence
                        + m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stDexterity).NowDots
                        + waffe.AbilityValue(m_charakter)) / 2.0);
            }
        }

        /// <summary>
        /// The unhalved pool: Dexterity + Dodge + modifier, minus the health penalty when checked
        /// and the MobPen of armor entries above 0.
        /// </summary>
        internal int Dodgewuerfel
        {
            get
            {
                int wurf = m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stDexterity).NowDots
                + m_charakter.getStat(enStatType.stAbility, (int)enAbility.stDodge).NowDots
                + (int)numericUpDownKampf.Value
                - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);

                if (comboBoxArmor.SelectedIndex > 0)
                {
                    wurf -= m_charakter.Armor[comboBoxArmor.SelectedIndex].MobPen;
                }

                return wurf;
            }
        }

        /// <summary>
        /// Stamina + modifier - health penalty, plus the armor's bash soak for entries above 0. For
        /// example, Stamina 3, mod 0, penalty 1 and armor 2 give 4.
        /// </summary>
        internal int SoakB
        {
            get
            {
                int wurf = m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stStamina).NowDots
                + (int)numericUpDownKampf.Value
                - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
                if (comboBoxArmor.SelectedIndex > 0)
                {
                    wurf += m_charakter.Armor[comboBoxArmor.SelectedIndex].SoakBash;
                }

                return wurf;
            }
        }

        /// <summary>
        /// Stamina is halved and rounded up (3 gives 2). Then the modifier is added, the penalty
        /// subtracted and the armor's lethal soak added for entries above 0.
        /// </summary>
        internal int SoakL
        {
            get
            {
                int wurf = (int)System.Math.Ceiling(m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stStamina).NowDots / 2.0)
                + (int)numericUpDownKampf.Value
                - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
                if (comboBoxArmor.SelectedIndex > 0)
                {
                    wurf += m_charakter.Armor[comboBoxArmor.SelectedIndex].SoakLethal;
                }

                return wurf;
            }
        }

        internal int SoakA
        {
            get
            {
                int wurf = (int)numericUpDownKampf.Value
                    - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);

                if (comboBoxArmor.SelectedIndex > 0)
                {
                    wurf += m_charakter.Armor[comboBoxArmor.SelectedIndex].SoakLethal;
                }

                return wurf;
            }
        }

        /// <summary>
        /// Weapon accuracy + Dexterity + weapon ability + modifier - health penalty, or 0 with no
        /// weapon selected. The result can be negative.
        /// </summary>
        internal int AngriffWuerfel
        {
            get
            {
                if (comboBoxKampfwaffe.SelectedIndex < 0)
                {
                    return 0;
                }

                Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

                return waffe.Angriff
                + m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stDexterity).NowDots
                + waffe.AbilityValue(m_charakter)
                + (int)numericUpDownKampf.Value
                - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
            }
        }

        /// <summary>
        /// Returns 0 with no weapon, which turns the "!" test into RestTicks &lt; 0.
        /// </summary>
        internal int AngriffSpeed
        {
            get
            {
                if (comboBoxKampfwaffe.SelectedIndex < 0)
                {
                    return 0;
                }

                return m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex].Speed;
            }
        }

        /// <summary>
        /// Base initiative adjusted by the combat modifier and the health penalty. buttonIni adds
        /// the random part.
        /// </summary>
        internal int InitiativeWuerfel
        {
            get
            {
                return m_charakter.BaseIni
                + (int)numericUpDownKampf.Value
                - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
            }
        }

        /// <summary>
        /// The same sum as ParryDV but not halved, plus the modifier and minus the penalty. It is 0
        /// with no weapon or a ranged weapon.
        /// </summary>
        internal int ParadeWuerfel
        {
            get
            {
                if (comboBoxKampfwaffe.SelectedIndex < 0)
                {
                    return 0;
                }

                Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

                if (waffe.istFernwaffe)
                {
                    return 0;
                }

                return
                    waffe.Defence
                    + m_charakter.getStat(enStatType.stAttribute, (int)enAttribute.stDexterity).NowDots
                    + waffe.AbilityValue(m_charakter)
                    + (int)numericUpDownKampf.Value
                    - (checkBoxKampfHealth.Checked ? this.theHealthPanel.Abzug : 0);
            }
        }

        private void comboBoxKampfwaffe_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Updated before the guard, so with no selection the button still shows a pool of 0.
            buttonAngriff.Text = string.Format(
                "Angriff {0}{1}",
                AngriffWuerfel,
                (RestTicks < AngriffSpeed) ? "!" : "");
            if (comboBoxKampfwaffe.SelectedIndex < 0)
            {
                return;
            }

            Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

            // A negative entry means the weapon lacks that damage kind, so its radio is disabled.
            // The checks run bash, lethal, then aggravated, so the last available kind ends up
            // checked with its value in Schadensart.
            if (waffe.Schaden[(int)SchadensklasseEnum.skBash] >= 0)
            {
                radioButtonBash.Enabled = true;
                radioButtonBash.Checked = true;
                Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skBash];
            }
            else
            {
                radioButtonBash.Enabled = false;
            }

            if (waffe.Schaden[(int)SchadensklasseEnum.skLethal] >= 0)
            {
                radioButtonLethal.Enabled = true;
                radioButtonLethal.Checked = true;
                Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skLethal];
            }
            else
            {
                radioButtonLethal.Enabled = false;
            }

            if (waffe.Schaden[(int)SchadensklasseEnum.skAggravated] >= 0)
            {
                radioButtonAggravated.Enabled = true;
                radioButtonAggravated.Checked = true;
                Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skAggravated];
            }
            else
            {
                radioButtonAggravated.Enabled = false;
            }

            // The DV and soak labels are recomputed here because armor, modifier, HL and health
            // changes all pass through this handler.
            labDDV.Text = string.Format("Dodge DV {0}", DodgeDV - m_DVPen);
            labPDV.Text = string.Format("Parry DV {0}", ParryDV - m_DVPen);
            labSoakB.Text = string.Format("Soak B {0}", SoakB);
            labSoakL.Text = string.Format("Soak L {0}", SoakL);
            labSoakA.Text = string.Format("Soak A {0}", SoakA);
        }

        private void comboBoxArmor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Armor changes MobPen and soak, so it reuses the full weapon refresh.
            comboBoxKampfwaffe_SelectedIndexChanged(sender, e);
        }

        private void radioButtonAggravated_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, and this handler does not test
            // Checked. The same holds for the bash and lethal handlers.
            if (comboBoxKampfwaffe.SelectedIndex < 0)
            {
                return;
            }

            Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

            Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skAggravated];
        }

        private void radioButtonBash_CheckedChanged(object sender, System.EventArgs e)
        {
            if (comboBoxKampfwaffe.SelectedIndex < 0)
            {
                return;
            }

            Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

            Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skBash];
        }

        private void radioButtonLethal_CheckedChanged(object sender, System.EventArgs e)
        {
            if (comboBoxKampfwaffe.SelectedIndex < 0)
            {
                return;
            }

            Weapon waffe = m_charakter.Waffen[comboBoxKampfwaffe.SelectedIndex];

            Schadensart = waffe.Schaden[(int)SchadensklasseEnum.skLethal];
        }

        private void numericUpDownKampf_ValueChanged(object sender, System.EventArgs e)
        {
            // The modifier and the HL checkbox enter every combat pool, so both rerun the full
            // weapon refresh.
            comboBoxKampfwaffe_SelectedIndexChanged(sender, e);
        }

        private void checkBoxKampfHealth_CheckStateChanged(object sender, System.EventArgs e)
        {
            comboBoxKampfwaffe_SelectedIndexChanged(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        { 
            base.OnPaint(e);
        }

        #endregion

        private void ExPlayer_Load(object sender, System.EventArgs e)
        {
            // Index 6 gives a threshold of 7. Each selection raises its handler, which rebuilds
            // the cup. comboBoxSonder only has items once Charakter has been assigned.
            comboBoxGrenze.SelectedIndex = 6;
            comboBoxAbility.SelectedIndex = 0;
            comboBoxAttribute.SelectedIndex = 0;
            comboBoxSonder.SelectedIndex = 0;

            labelErgebniss.Text = wurfPanelNorm.Becher.ToString();
            // These labels ignore m_DVPen, which is still 0 at load.
            labDDV.Text = string.Format("Dodge DV {0}", DodgeDV);
            labPDV.Text = string.Format("Parry DV {0}", ParryDV);

            labSoakB.Text = string.Format("Soak B {0}", SoakB);
            labSoakL.Text = string.Format("Soak L {0}", SoakL);
            labSoakA.Text = string.Format("Soak A {0}", SoakA);
        }

        private string generateText()
        {
            // For example, a pool of 5 with threshold index 6 reads "5 d10 gegen 7".
            return string.Format("{0} d10 gegen {1}", dice(), comboBoxGrenze.SelectedIndex + 1);
        }

        /// <summary>
        /// Modifier, minus the health penalty when checked, plus either the selected special value
        /// (Extra mode) or attribute + ability dots. For example, mod 1, penalty 1, Strength 3 and
        /// Archery 2 give 5. Without a character only the modifier and penalty count, so the pool
        /// can be negative.
        /// </summary>
        private int dice()
        {
            int wurf = 0;

            wurf += (int)numericUpDownDice.Value;

            if (checkBoxWurfHealth.Checked)
            {
                wurf -= theHealthPanel.Abzug;
            }

            if (m_charakter != null)
            {
                if (radioButtonExtrawurf.Checked)
                {
                    if (comboBoxSonder.SelectedIndex > -1)
                    {
                        wurf += m_charakter.SonstWert[comboBoxSonder.SelectedIndex];
                    }
                }
                else
                {
                    wurf += m_charakter.getStat(enStatType.stAttribute, comboBoxAttribute.SelectedIndex).NowDots;
                    wurf += m_charakter.getStat(enStatType.stAbility, comboBoxAbility.SelectedIndex).NowDots;
                }
            }

            return wurf;
        }

        #region Mediencode
        private void buttonWurf_Click(object sender, System.EventArgs e)
        {
            // Applies the same cup settings as the play handler, sets the pool fresh from dice(),
            // then rolls.
            wurfPanelNorm.Becher.EinsPatzt = false;
            wurfPanelNorm.Becher.Grenze = comboBoxGrenze.SelectedIndex + 1;
            if (radioButtonSoak.Checked)
            {
                wurfPanelNorm.Becher.ZehnDoppelt = false;
            }
            else
            {
                wurfPanelNorm.Becher.ZehnDoppelt = true;
            }

            wurfPanelNorm.Becher.WuerfelAnzahl = this.dice();
            wurfPanelNorm.Becher.wuerfeln();

            Program.playSound(getStream(Exalter.Properties.Resources.dice1));

            wurfPanelNorm.Invalidate();
            labelErgebniss.Text = wurfPanelNorm.Becher.ToString();
        }
        #endregion

        #region Action
        private void butAction_Click(object sender, System.EventArgs e)
        {
            // Spends one tick. It leaves the DV penalty and the attack button's "!" unchanged.
            RestTicks -= 1;
        }
        #endregion

        #region Health
        private void buttonBPlus_Click(object sender, System.EventArgs e)
        {
            // The Bash, Lethal and Aggr. buttons pass 1, 2 and 3 to addInjury and removeInjury.
            theHealthPanel.addInjury(1);
            neueHealth(sender, e);
        }

        private void neueHealth(object sender, System.EventArgs e)
        {
            // Injuries may change the wound penalty, so the combat labels are recomputed through
            // the weapon handler and the status text is read again.
            this.theHealthPanel.Invalidate();
            comboBoxKampfwaffe_SelectedIndexChanged(sender, e);
            this.labelHealthStatus.Text = this.theHealthPanel.Statustext;
            this.Invalidate();
        }

        private void buttonBMinus_Click(object sender, System.EventArgs e)
        {
            theHealthPanel.removeInjury(1);
            neueHealth(sender, e);
        }

        private void buttonLPlus_Click(object sender, System.EventArgs e)
        {
            theHealthPanel.addInjury(2);
            neueHealth(sender, e);
        }

        private void buttonAPlus_Click(object sender, System.EventArgs e)
        {
            theHealthPanel.addInjury(3);
            neueHealth(sender, e);
        }

        private void buttonAMinus_Click(object sender, System.EventArgs e)
        {
            theHealthPanel.removeInjury(3);
            neueHealth(sender, e);
        }

        private void buttonLMinus_Click(object sender, System.EventArgs e)
        {
            theHealthPanel.removeInjury(2);
            neueHealth(sender, e);
        }
        #endregion

        #region Motes
        private void butEssPersPlus_Click(object sender, System.EventArgs e)
        {
            // "+" gives a mote back by lowering the spent count, never below 0.
            if (m_motesPersonalSpent > 0)
            {
                m_motesPersonalSpent--;
                setMotes();
            }
        }

        private void butEssPersMinus_Click(object sender, System.EventArgs e)
        {
            // "-" spends a mote only while the count stays within the character's free personal
            // motes. It reads m_charakter.
            if ((m_motesPersonalSpent + 1) <= m_charakter.FreePersonalMotes)
            {
                m_motesPersonalSpent++;
                setMotes();
            }
        }

        private void butEssPeriPlus_Click(object sender, System.EventArgs e)
        {
            // Same rule for the peripheral pool: the count never drops below 0.
            if (m_motesPeripheralSpent > 0)
            {
                m_motesPeripheralSpent--;
                setMotes();
            }
        }

        private void butEssPeriMinus_Click(object sender, System.EventArgs e)
        {
            // Spends a peripheral mote only within the character's free peripheral motes; this
            // count also drives the aura fields.
            if ((m_motesPeripheralSpent + 1) <= m_charakter.FreePeripheralMotes)
            {
                m_motesPeripheralSpent++;
                setMotes();
            }
        }
        #endregion

        private void menuItemStop_Click(object sender, System.EventArgs e)
        {
            // Only the aura fields' displayed spending is cleared. The spent counters and labels
            // keep their values, and the next setMotes call sets the fields from them again.
            this.m_auraFeld.MotesSpent = 0;
            this.auraFeldHealth.MotesSpent = 0;
            this.auraFeldKampf.MotesSpent = 0;
            this.auraFeldWurf.MotesSpent = 0;
        }
    }
}
