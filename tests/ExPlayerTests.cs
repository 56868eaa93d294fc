// The play screen's tabs: dice, combat, health and essence, and the "Stop" menu.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AswDiceControl;
using ExaltedControls;
using Exalter;
using Exalter.Character;
using Xunit;

public class ExPlayerTests
{
    [Fact]
    public void WurfWuerfeltDenPoolZeigtDieWuerfelUndSpieltDenKlang()
    {
        Hilfe.neuerOrdner();
        ExaltedCharacter charakter = new ExaltedCharacter();
        charakter.setStat(enStatType.stAttribute, 1, 3);
        charakter.setStat(enStatType.stAbility, 2, 2);
        using (ExPlayer spieler = Hilfe.starteSpieler(charakter))
        {
            Hilfe.finde<ComboBox>(spieler, "comboBoxAttribute").SelectedIndex = 1;
            Hilfe.finde<ComboBox>(spieler, "comboBoxAbility").SelectedIndex = 2;
            Hilfe.finde<NumericUpDown>(spieler, "numericUpDownDice").Value = 1;
            Hilfe.finde<ComboBox>(spieler, "comboBoxGrenze").SelectedIndex = 5;
            // The pool is attribute 3 + ability 2 + 1 extra die = 6. Index 5 of the threshold box
            // shows as a threshold of 6.
            Assert.Equal("6 d10 gegen 6", Hilfe.text(spieler, "labelInfo"));

            StringWriter konsole = Hilfe.fangeKonsole();
            Hilfe.klick(spieler, "buttonWurf");
            // The roll button plays the dice sound; WaveOut.Play's console line shows the sound
            // was played.
            Assert.StartsWith("WaveOut: 1 Kanäle, 8000 Hz, 8 Bit", konsole.ToString());

            Wurf10PanelTP panel = Hilfe.finde<Wurf10PanelTP>(spieler, "wurfPanelNorm");
            int[] wurf = panel.Becher.Wurf;
            Assert.Equal(6, wurf.Length);
            // A 10 counts twice here, because ZehnDoppelt is on for a new cup.
            int erfolge = wurf.Count(w => w >= 6) + wurf.Count(w => w == 10);
            Assert.Equal(erfolge + " Erfolge", Hilfe.text(spieler, "labelErgebniss"));

            Bitmap bild = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bild, new Rectangle(0, 0, panel.Width, panel.Height));
            for (int i = 0; i < wurf.Length; i++)
            {
                // Squares start at 1 + 22 × column and are 20 wide, so x = 3 + 22i lies two pixels
                // inside die i's square. This holds only while all six dice fit in the first row,
                // which needs a panel at least 2 + 6 × 22 = 134 pixels wide.
                Color fuellung = bild.GetPixel(3 + 22 * i, 3);
                // The fill follows the threshold alone, so a 10 is black like any other success.
                Assert.Equal(wurf[i] >= 6 ? Color.Black.ToArgb() : Color.White.ToArgb(), fuellung.ToArgb());
            }
        }
    }

    [Fact]
    public void PoolFolgtSonderwertWundabzugUndSimple()
    {
        Hilfe.neuerOrdner();
        ExaltedCharacter charakter = new ExaltedCharacter();
        charakter.Willpower = 5;
        using (ExPlayer spieler = Hilfe.starteSpieler(charakter))
        {
            Assert.Equal("1 d10 gegen 7", Hilfe.text(spieler, "labelInfo"));
            Hilfe.finde<RadioButton>(spieler, "radioButtonExtrawurf").Checked = true;
            // The extra-roll option uses Willpower, 5, as the base of the pool.
            Assert.Equal("5 d10 gegen 7", Hilfe.text(spieler, "labelInfo"));

            Hilfe.tab(spieler, "tabHealth");
            Hilfe.klick(spieler, "buttonBPlus", 4);
            Hilfe.finde<NumericUpDown>(spieler, "numericUpDownDice").Value = 1;
            // Four bashing dots give a penalty of 2, so 5 + 1 − 2 = 4. With the wound box cleared,
            // 5 + 2 gives 7.
            Assert.Equal("4 d10 gegen 7", Hilfe.text(spieler, "labelInfo"));
            Hilfe.finde<CheckBox>(spieler, "checkBoxWurfHealth").Checked = false;
            Hilfe.finde<NumericUpDown>(spieler, "numericUpDownDice").Value = 2;
            Assert.Equal("7 d10 gegen 7", Hilfe.text(spieler, "labelInfo"));

            Wurf10PanelTP panel = Hilfe.finde<Wurf10PanelTP>(spieler, "wurfPanelNorm");
            // Tens count twice for a normal roll, but the soak option turns the doubling off.
            Assert.True(panel.Becher.ZehnDoppelt);
            Hilfe.finde<RadioButton>(spieler, "radioButtonSoak").Checked = true;
            Assert.False(panel.Becher.ZehnDoppelt);
        }
    }

    [Fact]
    public void KampfrundeMitWaffeRuestungAngriffSchadenUndAktion()
    {
        Hilfe.neuerOrdner();
        ExaltedCharacter charakter = new ExaltedCharacter();
        Armor ruestung = new Armor();
        ruestung.Ruestung = "Panzer";
        ruestung.SoakBash = 3;
        ruestung.SoakLethal = 2;
        ruestung.MobPen = 1;
        // The character's first armor entry is kept, and the armor with soak values is added as
        // the second.
        charakter.Armor = new[] { charakter.Armor[0], ruestung };
        using (ExPlayer spieler = Hilfe.starteSpieler(charakter))
        {
            Hilfe.tab(spieler, "tabPageKampf");
            Hilfe.finde<ComboBox>(spieler, "comboBoxKampfwaffe").SelectedIndex = 0;
            Assert.Equal("Dodge DV 1", Hilfe.text(spieler, "labDDV"));
            Assert.Equal("Parry DV 2", Hilfe.text(spieler, "labPDV"));
            Assert.Equal("Soak B 1", Hilfe.text(spieler, "labSoakB"));
            Hilfe.finde<ComboBox>(spieler, "comboBoxArmor").SelectedIndex = 1;
            // The second armor lowers the Dodge DV by its MobPen of 1 and raises bashing soak from
            // 1 to 4 by its SoakBash of 3.
            Assert.Equal("Dodge DV 0", Hilfe.text(spieler, "labDDV"));
            Assert.Equal("Soak B 4", Hilfe.text(spieler, "labSoakB"));
            Assert.Equal("Soak L 3", Hilfe.text(spieler, "labSoakL"));
            Assert.Equal("Soak A 2", Hilfe.text(spieler, "labSoakA"));

            Hilfe.klick(spieler, "buttonIni");
            int ticks = spieler.RestTicks;
            // The initiative button sets the ticks until the next action, expected between 4 and
            // 13. The action button takes one tick.
            Assert.InRange(ticks, 4, 13);
            Assert.Equal("Aktion bei " + ticks, Hilfe.text(spieler, "labAktion"));
            Hilfe.klick(spieler, "butAction");
            Assert.Equal(ticks - 1, spieler.RestTicks);

            Hilfe.finde<NumericUpDown>(spieler, "numericUpDownKampf").Value = 2;
            // With 2 in the combat box the attack pool reads 4 dice, and the attack roll uses that
            // many.
            Assert.StartsWith("Angriff 4", Hilfe.text(spieler, "buttonAngriff"));
            Hilfe.klick(spieler, "buttonAngriff");
            Wurf10PanelTP panel = Hilfe.finde<Wurf10PanelTP>(spieler, "wurfPanelKampf");
            Assert.Equal(4, panel.Becher.Wurf.Length);
            int erfolge = panel.Becher.Erfolge;
            Assert.Equal(erfolge + " Erfolge", Hilfe.text(spieler, "labelKampfergebniss"));
            // The attack takes five further ticks on top of the one already spent: ticks − 6.
            Assert.Equal(ticks - 6, spieler.RestTicks);
            // The damage button offers base damage 3 plus the attack's successes.
            Assert.Equal("Schaden " + (3 + erfolge), Hilfe.text(spieler, "buttonSchaden"));

            Assert.True(Hilfe.finde<RadioButton>(spieler, "radioButtonBash").Checked);
            Hilfe.klick(spieler, "buttonSchaden");
            // The damage roll uses that many dice without doubled tens. The result reads "Kein
            // Schaden" at zero, and the button returns to the base of 3.
            Assert.Equal(3 + erfolge, panel.Becher.Wurf.Length);
            Assert.False(panel.Becher.ZehnDoppelt);
            int schaden = panel.Becher.Erfolge;
            Assert.Equal(schaden > 0 ? "Bash " + schaden + " " : "Kein Schaden", Hilfe.text(spieler, "labelKampfergebniss"));
            Assert.Equal("Schaden 3", Hilfe.text(spieler, "buttonSchaden"));
        }
    }

    [Fact]
    public void HealthKnoepfeFuellenUndLeerenDieLeiste()
    {
        Hilfe.neuerOrdner();
        using (ExPlayer spieler = Hilfe.starteSpieler(new ExaltedCharacter()))
        {
            Hilfe.tab(spieler, "tabHealth");
            // Four bashing dots give a penalty of 2, and removing one gives a penalty of 1.
            Hilfe.klick(spieler, "buttonBPlus", 4);
            Assert.Equal("Abzug 2", Hilfe.text(spieler, "labelHealthStatus"));
            Hilfe.klick(spieler, "buttonBMinus");
            Assert.Equal("Abzug 1", Hilfe.text(spieler, "labelHealthStatus"));
            Hilfe.klick(spieler, "buttonLPlus", 7);
            Assert.Equal("sterbend", Hilfe.text(spieler, "labelHealthStatus"));
            Hilfe.klick(spieler, "buttonAPlus", 7);
            Assert.Equal("zerlegt", Hilfe.text(spieler, "labelHealthStatus"));
            // Only three bashing dots were added directly, yet after all lethal and aggravated
            // dots are removed the track is expected to hold seven bashing dots and no lethal
            // ones.
            Hilfe.klick(spieler, "buttonAMinus", 7);
            Hilfe.klick(spieler, "buttonLMinus", 7);
            Assert.Equal("Bewusstlos", Hilfe.text(spieler, "labelHealthStatus"));
            Assert.Equal(7, spieler.Health.Bashes);
            Assert.Equal(0, spieler.Health.Lethals);
        }
    }

    [Fact]
    public void EssenceKnoepfeGebenMotesAusBisZumVorratUndTreibenDieAura()
    {
        Hilfe.neuerOrdner();
        using (ExPlayer spieler = Hilfe.starteSpieler(new ExaltedCharacter()))
        {
            Hilfe.tab(spieler, "tabEssence");
            // Nine presses against a pool of 7 stop at 0, and one press back gives 1. The
            // peripheral pool goes 11 − 5 + 1 = 7.
            Hilfe.klick(spieler, "butEssPersMinus", 9);
            Assert.Equal("0 von 7", Hilfe.text(spieler, "labEssPersonal"));
            Hilfe.klick(spieler, "butEssPersPlus");
            Assert.Equal("1 von 7", Hilfe.text(spieler, "labEssPersonal"));
            Hilfe.klick(spieler, "butEssPeriMinus", 5);
            Hilfe.klick(spieler, "butEssPeriPlus");
            Assert.Equal("7 von 11", Hilfe.text(spieler, "labEssPeripheral"));
            // Every aura shows 4, which is 11 − 7, the peripheral motes spent. The personal motes
            // spent do not count toward this figure.
            foreach (string aura in new[] { "m_auraFeld", "auraFeldHealth", "auraFeldKampf", "auraFeldWurf" })
                Assert.Equal(4, Hilfe.finde<AuraFeld>(spieler, aura).MotesSpent);
        }
    }

    [Fact]
    public void StopHaeltDieAuraAn()
    {
        Hilfe.neuerOrdner();
        using (ExPlayer spieler = Hilfe.starteSpieler(new ExaltedCharacter()))
        {
            spieler.MotesPeripheralSpent = 6;
            // The Stop menu sets all four auras back to zero motes spent.
            Hilfe.menu(spieler, "Stop");
            foreach (string aura in new[] { "m_auraFeld", "auraFeldHealth", "auraFeldKampf", "auraFeldWurf" })
                Assert.Equal(0, Hilfe.finde<AuraFeld>(spieler, aura).MotesSpent);
        }
    }
}
