// The hub's jobs, from its start through "neu", "laden", "speichern", "edit base", "play" and
// "Exit", pressed as a user presses them.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ExaltedControls;
using Exalter;
using Exalter.Character;
using Xunit;

public class SchaltzentraleTests
{
    [Fact]
    public void StartLaedtDenLetztenCharakterUndSchiebtDieWundenInsSpiel()
    {
        // Each test first switches to a fresh temporary folder, so the hub reads no Exalter.ini or
        // character file left behind by another test.
        Hilfe.neuerOrdner();
        string datei = Hilfe.speichereCharakter("Jade", "jade.exc");
        // The test expects the Exalter.ini lines to be read in this order: file path, personal
        // motes spent (2), peripheral motes spent (3), bashing wounds (4), lethal wounds (1). The
        // player window then shows 7 − 2 = 5 personal motes, as "5 von 7".
        File.WriteAllLines("Exalter.ini", new[] { datei, "2", "3", "4", "1", "0" });
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Assert.Equal("Jade, verletzt", Hilfe.text(hub, "label1"));
            ExPlayer spieler = null;
            // The handler must be registered before the click. butPlay opens the player modally,
            // so PerformClick returns only after the handler has captured the window and closed it
            // through its "Close" menu.
            Hilfe.beimSpieler(s => spieler = s);
            Hilfe.klick(hub, "butPlay");
            Assert.Equal(4, spieler.Health.Bashes);
            Assert.Equal(1, spieler.Health.Lethals);
            Assert.Equal(2, spieler.MotesPersonalSpent);
            Assert.Equal(3, spieler.MotesPeripheralSpent);
            Assert.Equal("5 von 7", Hilfe.text(spieler, "labEssPersonal"));
        }
    }

    /// <summary>
    /// With no Exalter.ini in the folder, the hub starts empty, and "neu" creates a character with
    /// the default name NoNi.
    /// </summary>
    [Fact]
    public void NeuErzeugtNoNi()
    {
        Hilfe.neuerOrdner();
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Assert.Equal("kein Charakter", Hilfe.text(hub, "label1"));
            Hilfe.klick(hub, "butNeuChar");
            Assert.Equal("NoNi", Hilfe.text(hub, "label1"));
        }
    }

    [Fact]
    public void LadenLiestDieGewaehlteDatei()
    {
        Hilfe.neuerOrdner();
        string datei = Hilfe.speichereCharakter("Lotus", "lotus.exc");
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            // The open dialog blocks the click until it closes, so its answer is queued on a timer
            // beforehand.
            Hilfe.beimDateiDialog(datei);
            Hilfe.klick(hub, "butLoadChar");
            Assert.Equal("Lotus", Hilfe.text(hub, "label1"));
        }
    }

    [Fact]
    public void SpeichernSchreibtDieGewaehlteDatei()
    {
        string ordner = Hilfe.neuerOrdner();
        string datei = Path.Combine(ordner, "neu.exc");
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Hilfe.klick(hub, "butNeuChar");
            Hilfe.beimDateiDialog(datei);
            Hilfe.klick(hub, "butSaveChar");
        }
        // The file is read after the hub is disposed. The first line of a saved character holds
        // its name.
        Assert.Equal("NoNi", File.ReadAllLines(datei)[0]);
    }

    [Fact]
    public void OhneCharakterOeffnenSpeichernEditBaseUndPlayNichts()
    {
        Hilfe.neuerOrdner();
        bool dialog = false;
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            // Disposing the timer at the end of the using block keeps a handler that never fired
            // from catching a dialog in a later test. dialog turns true if any modal form appeared
            // during the three clicks.
            using (Hilfe.beimDialog(f => true, f => { dialog = true; f.Close(); }))
            {
                Hilfe.klick(hub, "butSaveChar");
                Hilfe.klick(hub, "butEditChar");
                Hilfe.klick(hub, "butPlay");
            }
            Assert.False(dialog);
            Assert.Equal("kein Charakter", Hilfe.text(hub, "label1"));
        }
    }

    [Fact]
    public void EditBaseAendertNameUndWerteBisInDieDatei()
    {
        string ordner = Hilfe.neuerOrdner();
        string datei = Path.Combine(ordner, "edit.exc");
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Hilfe.klick(hub, "butNeuChar");
            Hilfe.beimDialog(f => f is CharEditor, f =>
            {
                DotStatPanel staerke = Hilfe.finde<DotStatPanel>(f, "Strength");
                Assert.Equal(1, staerke.NowDots);
                // The later asserts expect each click near the right edge to add one dot: Strength
                // goes from 1 to 2, and Essence ends at 2.
                Hilfe.mausKlick(staerke, staerke.Width - 5);
                DotStatPanel essence = Hilfe.finde<DotStatPanel>(f, "Essence");
                Assert.Equal(10, essence.MaxDots);
                Hilfe.mausKlick(essence, essence.Width - 5);
                Hilfe.finde<TextBox>(f, "textBoxName").Text = "Panther";
                Hilfe.menu(f, "Close");
            });
            Hilfe.klick(hub, "butEditChar");
            Assert.Equal("Panther", Hilfe.text(hub, "label1"));

            // The player's attribute list should show the edited Strength as its first entry,
            // which means the hub passed its edited character to the player.
            Hilfe.beimSpieler(s => Assert.Equal("Strength 2", Hilfe.finde<ComboBox>(s, "comboBoxAttribute").Items[0]));
            Hilfe.klick(hub, "butPlay");

            Hilfe.beimDateiDialog(datei);
            Hilfe.klick(hub, "butSaveChar");
        }
        ExaltedCharacter geladen = new ExaltedCharacter();
        geladen.load(datei);
        Assert.Equal("Panther", geladen.CharName);
        // Attribute index 0 is expected to be Strength, the stat raised in the editor.
        Assert.Equal(2, geladen.getStat(enStatType.stAttribute, 0).NowDots);
        Assert.Equal(2, geladen.Essence);
    }

    [Fact]
    public void PlayGibtVerletzungenAnDieZentraleZurueck()
    {
        Hilfe.neuerOrdner();
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Hilfe.klick(hub, "butNeuChar");
            // The tab is selected first because PerformClick does nothing on a button whose page
            // is hidden, since the button cannot be selected.
            Hilfe.beimSpieler(s => { Hilfe.tab(s, "tabHealth"); Hilfe.klick(s, "buttonBPlus"); });
            Hilfe.klick(hub, "butPlay");
            Assert.Equal("NoNi, verletzt", Hilfe.text(hub, "label1"));
        }
    }

    /// <summary>
    /// The first play adds one bashing wound and spends one personal and one peripheral mote. The
    /// second play must start with these values, giving 6 of 7 personal and 10 of 11 peripheral.
    /// </summary>
    [Fact]
    public void ZweiPlaysBehaltenEineVerletzungUndDieAusgegebenenMotes()
    {
        Hilfe.neuerOrdner();
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Hilfe.klick(hub, "butNeuChar");
            Hilfe.beimSpieler(s =>
            {
                Hilfe.tab(s, "tabHealth");
                Hilfe.klick(s, "buttonBPlus");
                Hilfe.tab(s, "tabEssence");
                Hilfe.klick(s, "butEssPersMinus");
                Hilfe.klick(s, "butEssPeriMinus");
            });
            Hilfe.klick(hub, "butPlay");
            ExPlayer spieler = null;
            Hilfe.beimSpieler(s => spieler = s);
            Hilfe.klick(hub, "butPlay");
            Assert.Equal(1, spieler.Health.Bashes);
            Assert.Equal("6 von 7", Hilfe.text(spieler, "labEssPersonal"));
            Assert.Equal("10 von 11", Hilfe.text(spieler, "labEssPeripheral"));
            Assert.Equal(1, Hilfe.finde<AuraFeld>(spieler, "auraFeldWurf").MotesSpent);
        }
    }

    [Fact]
    public void ExitSchreibtExalterIniUndDerNaechsteStartStelltAllesWiederHer()
    {
        string ordner = Hilfe.neuerOrdner();
        string datei = Path.Combine(ordner, "exit.exc");
        spieleUndBeende(datei);
        // The expected ini lines record one personal mote spent, two peripheral motes spent
        // (butEssPeriMinus was pressed twice), one bashing wound and no lethal wounds.
        Assert.Equal(new[] { datei, "1", "2", "1", "0", "0" }, File.ReadAllLines("Exalter.ini"));

        // A second hub started in the same folder should rebuild the wounded character from
        // Exalter.ini alone.
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            Assert.Equal("NoNi, verletzt", Hilfe.text(hub, "label1"));
            ExPlayer spieler = null;
            Hilfe.beimSpieler(s => spieler = s);
            Hilfe.klick(hub, "butPlay");
            Assert.Equal(1, spieler.Health.Bashes);
            Assert.Equal(2, spieler.MotesPeripheralSpent);
        }
    }

    /// <summary>
    /// NoInlining keeps the hub local inside this method's own frame, so once this method returns,
    /// the calling test holds no reference to the hub.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void spieleUndBeende(string datei)
    {
        Schaltzentrale hub = Hilfe.starteHub();
        Hilfe.klick(hub, "butNeuChar");
        Hilfe.beimDateiDialog(datei);
        Hilfe.klick(hub, "butSaveChar");
        Hilfe.beimSpieler(s =>
        {
            Hilfe.tab(s, "tabHealth");
            Hilfe.klick(s, "buttonBPlus");
            Hilfe.tab(s, "tabEssence");
            Hilfe.klick(s, "butEssPersMinus");
            Hilfe.klick(s, "butEssPeriMinus", 2);
        });
        Hilfe.klick(hub, "butPlay");
        // The "Exit" menu is expected to write Exalter.ini and dispose the hub, and the next line
        // asserts the disposal.
        Hilfe.menu(hub, "Exit");
        Assert.True(hub.IsDisposed);
    }
}
