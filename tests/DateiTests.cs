// The files the program reads and writes, the .exc character and Exalter.ini, and the dice
// sound played through SoundPlayer.
using System;
using System.IO;
using Exalter;
using Exalter.Character;
using SoundPlay;
using Xunit;

public class DateiTests
{
    [Fact]
    public void ExcDateiBewahrtWerteWaffenUndRuestungen()
    {
        Hilfe.neuerOrdner();
        ExaltedCharacter charakter = new ExaltedCharacter();
        charakter.CharName = "Bogen";
        charakter.setStat(enStatType.stAbility, 2, 3);
        charakter.setStat(enStatType.stAttribute, 8, 4);
        charakter.Essence = 3;
        charakter.HealthInc.MaxDots = 2;
        charakter.ComittedPersonal = 2;
        charakter.ComittedPeripheral = 5;
        Weapon bogen = new Weapon();
        bogen.Waffe = "Langbogen";
        bogen.istFernwaffe = true;
        bogen.Schaden[1] = 3;
        bogen.Ability = 4;
        bogen.Range = 200;
        Armor ruestung = new Armor();
        ruestung.Ruestung = "Lamellar";
        ruestung.SoakAggravated = 1;
        ruestung.HardnessL = 2;
        charakter.Waffen = new[] { bogen };
        charakter.Armor = new[] { ruestung, new Armor() };
        charakter.save("bogen.exc");

        ExaltedCharacter geladen = new ExaltedCharacter();
        geladen.load("bogen.exc");
        Assert.Equal("Bogen", geladen.CharName);
        Assert.Equal(3, geladen.getStat(enStatType.stAbility, 2).NowDots);
        Assert.Equal(4, geladen.getStat(enStatType.stAttribute, 8).NowDots);
        // The Essence set above comes back as the second special value; the other special values
        // read 1.
        Assert.Equal(new[] { 1, 3, 1, 1, 1, 1 }, geladen.SonstWert);
        Assert.Equal(2, geladen.HealthInc.MaxDots);
        // The values 11 and 20 are expected to remain free after 2 personal and 5 peripheral motes
        // were committed before saving.
        Assert.Equal(11, geladen.FreePersonalMotes);
        Assert.Equal(20, geladen.FreePeripheralMotes);
        Assert.Single(geladen.Waffen);
        Weapon waffe = geladen.Waffen[0];
        Assert.Equal("Langbogen", waffe.Waffe);
        Assert.True(waffe.istFernwaffe);
        // Only damage entry 1 was set. The other entries come back as -1.
        Assert.Equal(new[] { -1, 3, -1 }, waffe.Schaden);
        Assert.Equal(200, waffe.Range);
        Assert.Equal(6, waffe.AbilityValue(geladen));
        // The blank second armor survives the round trip, so the array keeps both entries.
        Assert.Equal(2, geladen.Armor.Length);
        Assert.Equal("Lamellar", geladen.Armor[0].Ruestung);
        Assert.Equal(1, geladen.Armor[0].SoakAggravated);
        Assert.Equal(2, geladen.Armor[0].HardnessL);
    }

    [Fact]
    public void FehlendeOderKaputteExcDateiWirdGemeldetUndLaesstDenCharakterStehen()
    {
        string ordner = Hilfe.neuerOrdner();
        ExaltedCharacter charakter = new ExaltedCharacter();
        // A missing file, a save aimed at a folder and a file that breaks off after three lines
        // each make load or save return false.
        Assert.False(charakter.load("fehlt.exc"));
        Assert.False(charakter.save(ordner));
        string kaputt = Path.Combine(ordner, "kaputt.exc");
        File.WriteAllLines(kaputt, new[] { "Halb", "2", "x" });
        Assert.False(charakter.load(kaputt));

        // The ini file names the broken character file as the last file, so the hub starts by
        // trying to load it.
        File.WriteAllLines("Exalter.ini", new[] { kaputt, "0", "0", "0", "0", "0" });
        using (Schaltzentrale hub = Hilfe.starteHub())
        {
            // The failed start-up load leaves the hub without a character.
            Assert.Equal("kein Charakter", Hilfe.text(hub, "label1"));
            Hilfe.klick(hub, "butNeuChar");
            // After the new-character button, the broken file is chosen in the load dialog. The
            // label still shows the new character afterwards, so the failed load replaced nothing.
            Hilfe.beimDateiDialog(kaputt);
            Hilfe.klick(hub, "butLoadChar");
            Assert.Equal("NoNi", Hilfe.text(hub, "label1"));
        }
    }

    [Fact]
    public void PropsLiestUndSchreibtExalterIni()
    {
        Hilfe.neuerOrdner();
        Props props = new Props();
        // SuppressFinalize keeps the finalizer of each Props from running later, during other
        // tests.
        GC.SuppressFinalize(props);
        Assert.Equal("", props.lastFile);
        Assert.Equal(0, props.bash);
        props.lastFile = "/tmp/held.exc";
        props.personalMotesSpent = 1;
        props.peripheralMotesSpent = 2;
        props.bash = 3;
        props.lethal = 4;
        props.aggevated = 5;
        props.save();
        // Exalter.ini holds one value per line: the last file, personal motes, peripheral motes,
        // then bashing, lethal and aggravated damage.
        Assert.Equal(new[] { "/tmp/held.exc", "1", "2", "3", "4", "5" }, File.ReadAllLines("Exalter.ini"));

        Props wieder = new Props();
        GC.SuppressFinalize(wieder);
        Assert.Equal("/tmp/held.exc", wieder.lastFile);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, new[] { wieder.personalMotesSpent, wieder.peripheralMotesSpent, wieder.bash, wieder.lethal, wieder.aggevated });
    }

    [Fact]
    public void SoundPlayerSpieltAusStromUndAusDateiNebenDemProgramm()
    {
        Hilfe.neuerOrdner();
        string programmOrdner = Path.GetDirectoryName(typeof(Schaltzentrale).Assembly.Location);
        // The sound is written beside the program's assembly because SoundPlayer resolves theFile
        // against that directory.
        File.WriteAllBytes(Path.Combine(programmOrdner, "probe.wav"), Exalter.Properties.Resources.dice1);
        // The console is captured before the player is made, because WaveOut.Play writes one line
        // per sound it plays.
        StringWriter konsole = Hilfe.fangeKonsole();
        SoundPlayer spieler = new SoundPlayer();

        spieler.theStream = new MemoryStream(Exalter.Properties.Resources.dice);
        spieler.playSound();
        spieler.theFile = "probe.wav";
        spieler.playSound();
        // For the missing file, makeStream reports an error and nothing plays, even though
        // theStream still holds the previous file's stream. That is why exactly two lines are
        // expected.
        spieler.theFile = "fehlt.wav";
        spieler.playSound();

        // Ready is true because Play marks the WaveOut done on every exit.
        Assert.True(spieler.Ready);
        string zeile = "WaveOut: 1 Kanäle, 8000 Hz, 8 Bit, 800 Bytes" + Environment.NewLine;
        Assert.Equal(zeile + zeile, konsole.ToString());
    }
}
