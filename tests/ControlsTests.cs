// The controls library: the aura's stages, the health track's rules, the dot rating's click rule,
// the dice cup's rules, and the program's CheckTest form that shows a health track.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AswDiceControl;
using ExaltedControls;
using Exalter;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// Draws into a throwaway bitmap only to make the aura render for the given motes. It then
    /// returns the aura's own Image, which is the picture the test examines.
    /// </summary>
    private static Bitmap male(AuraFeld aura, int motes)
    {
        aura.MotesSpent = motes;
        aura.DrawToBitmap(new Bitmap(aura.Width, aura.Height), new Rectangle(0, 0, aura.Width, aura.Height));
        return (Bitmap)aura.Image;
    }

    [Fact]
    public void AuraFeldZeigtJeNachMotesGlitzernKastenmalAuraFeuerUndAnima()
    {
        AuraFeld aura = new AuraFeld();
        aura.Size = new Size(240, 245);
        aura.init();
        // Counts pixels that are exactly white. It compares ARGB integers because Color equality
        // also weighs whether a colour is a named known colour.
        Func<Bitmap, int> weisse = b => Enumerable.Range(0, b.Width).Sum(x =>
            Enumerable.Range(0, b.Height).Count(y => b.GetPixel(x, y).ToArgb() == Color.White.ToArgb()));
        int flaeche = aura.Width * aura.Height;

        // The glitter's colours have a blue part under 10, so none of its pixels is white.
        Assert.Equal(flaeche, weisse(male(aura, 0)));
        Assert.NotEqual(flaeche, weisse(male(aura, 2)));
        // Each probe pixel is chosen for a 240×245 aura. Changing the size set above moves what
        // these points hit.
        Assert.Equal(Color.Yellow.ToArgb(), male(aura, 5).GetPixel(72, 57).ToArgb());
        // The same pixel tells 9 motes from 12 by its blue part alone: 57 against 0.
        Assert.Equal(Color.FromArgb(255, 255, 57).ToArgb(), male(aura, 9).GetPixel(111, 122).ToArgb());
        Bitmap feuer = male(aura, 12);
        Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), feuer.GetPixel(111, 122).ToArgb());
        // The bonfire's filled ellipses leave white only in the corners; the anima's random
        // polygons are thin lines, so most of its image stays white whatever they are.
        Assert.True(weisse(feuer) < flaeche / 2);
        Assert.True(weisse(male(aura, 16)) > flaeche / 2);
    }

    [Fact]
    public void HealthPanelReichtSchadenVonStufeZuStufeWeiter()
    {
        // The two dot counts checked next show that heavier damage takes the earlier boxes. The
        // lethal added after two bashes sits on level zero, and the two bashes appear on level
        // one.
        HealthPanel panel = new HealthPanel();
        panel.addInjury(1);
        panel.addInjury(1);
        panel.addInjury(2);
        Assert.Equal(new[] { 1, 2 }, new[] { panel.LevelNull.LethalDots, panel.LevelEins.BashDots });
        panel.addInjury(3);
        Assert.Equal(1, panel.LevelEins.LethalDots);
        Assert.Equal(1, panel.LevelZwei.BashDots);
        // Bashes, Lethals and Aggravated read 4, 2 and 1 after two bashing, one lethal and one
        // aggravated injury.
        Assert.Equal(new[] { 4, 2, 1 }, new[] { panel.Bashes, panel.Lethals, panel.Aggravated });
        Assert.Equal("Abzug 2", panel.Statustext);

        panel.removeInjury(1);
        panel.removeInjury(1);
        panel.removeInjury(1);
        Assert.Equal(2, panel.Bashes);
        Assert.Equal("Abzug 1", panel.Statustext);
        panel.removeInjury(2);
        panel.removeInjury(3);
        Assert.Equal(new[] { 2, 1, 0 }, new[] { panel.Bashes, panel.Lethals, panel.Aggravated });
    }

    [Fact]
    public void HealthPanelAbzugUndStatustextBisZurIncapacitatedStufe()
    {
        HealthPanel panel = new HealthPanel();
        Assert.Equal("Abzug 0", panel.Statustext);
        // Six bashing dots give a penalty of 4. Eight bashing adds leave Bashes at 7, so a new
        // panel's track takes seven dots. Once the track is full, the panel reports a penalty of
        // 10 and the incapacitated text.
        for (int i = 0; i < 6; i++) panel.addInjury(1);
        Assert.Equal(4, panel.Abzug);
        panel.addInjury(1);
        panel.addInjury(1);
        Assert.Equal(10, panel.Abzug);
        Assert.Equal(7, panel.Bashes);
        Assert.Equal("Bewusstlos", panel.Statustext);
        // Seven more adds of each heavier type change only the status text, from dying to
        // destroyed.
        for (int i = 0; i < 7; i++) panel.addInjury(2);
        Assert.Equal("sterbend", panel.Statustext);
        for (int i = 0; i < 7; i++) panel.addInjury(3);
        Assert.Equal("zerlegt", panel.Statustext);
    }

    [Fact]
    public void DotStatPanelKlickLinksNimmtRechtsGibtInnerhalbDerGrenzen()
    {
        DotStatPanel panel = new DotStatPanel();
        panel.Size = new Size(200, 22);
        panel.NowDots = 0;
        // A click at x 10 lies on the left and one at 190 on the right of a 200-pixel panel. The
        // left click at 0 dots leaves 0, and the right click raises the value to 1.
        Hilfe.mausKlick(panel, 10);
        Assert.Equal(0, panel.NowDots);
        Hilfe.mausKlick(panel, 190);
        Assert.Equal(1, panel.NowDots);
        // A new panel's MaxDots is 5, as the next check shows. A right click at the maximum keeps
        // 5, and a left click lowers the value to 4.
        panel.NowDots = panel.MaxDots;
        Hilfe.mausKlick(panel, 190);
        Assert.Equal(5, panel.NowDots);
        Hilfe.mausKlick(panel, 10);
        Assert.Equal(4, panel.NowDots);
    }

    [Fact]
    public void HealthPanelUndDotStatPanelZeichnenTeilflaecheUndNeueGroesseWieGanz()
    {
        DotStatPanel dots = new DotStatPanel();
        dots.Size = new Size(200, 40);
        Rectangle unten = new Rectangle(0, 20, 200, 20);
        // Painting only the lower half must give the same pixels there as painting the whole
        // panel.
        Assert.Equal(0, Hilfe.abweichungen(Hilfe.male(dots, dots.ClientRectangle), Hilfe.male(dots, unten), unten));

        HealthPanel gross = new HealthPanel();
        gross.Size = new Size(200, 100);
        gross.addInjury(2);
        // This panel is painted once at 20×20 and then grown. It must paint the same as a panel
        // created at the full size, so nothing drawn for the old size may remain.
        HealthPanel gewachsen = new HealthPanel();
        gewachsen.Size = new Size(20, 20);
        gewachsen.addInjury(2);
        Hilfe.male(gewachsen, gewachsen.ClientRectangle);
        gewachsen.Size = gross.Size;
        Bitmap ganz = Hilfe.male(gross, gross.ClientRectangle);
        Assert.Equal(0, Hilfe.abweichungen(ganz, Hilfe.male(gewachsen, gewachsen.ClientRectangle), gross.ClientRectangle));
        unten = new Rectangle(0, 50, 200, 50);
        Assert.Equal(0, Hilfe.abweichungen(ganz, Hilfe.male(gross, unten), unten));
    }

    [Fact]
    public void BecherZaehltErfolgeAbGrenzeUndZehnenDoppelt()
    {
        Becher becher = new Becher();
        becher.WuerfelAnzahl = 40;
        // Before any roll, ToString gives an empty string.
        Assert.Equal("", becher.ToString());
        becher.Grenze = 8;
        becher.ZehnDoppelt = false;
        becher.wuerfeln();
        int[] wurf = becher.Wurf;
        Assert.Equal(40, wurf.Length);
        Assert.All(wurf, w => Assert.InRange(w, 1, 10));
        Assert.Equal(wurf.Count(w => w >= 8), becher.Erfolge);
        // Changing ZehnDoppelt after the roll changes Erfolge without a new roll, because the
        // count is worked out on every read.
        becher.ZehnDoppelt = true;
        Assert.Equal(wurf.Count(w => w >= 8) + wurf.Count(w => w == 10), becher.Erfolge);
        Assert.Equal(becher.Erfolge + " Erfolge", becher.ToString());

        // Setting the count clears the last roll. A negative count rolls an empty array, which
        // gives "0 Erfolge" rather than the empty pre-roll text.
        becher.WuerfelAnzahl = -2;
        Assert.Null(becher.Wurf);
        becher.wuerfeln();
        Assert.Empty(becher.Wurf);
        Assert.Equal("0 Erfolge", becher.ToString());
    }

    [Fact]
    public void BecherPatztNurMitEinsPatztKeinemErfolgUndEinerEins()
    {
        Becher becher = new Becher();
        // With Grenze 11 no die can succeed. Each loop rerolls the single die until it shows the
        // wanted face, with a one-in-ten chance per try.
        becher.Grenze = 11;
        becher.ZehnDoppelt = false;
        becher.WuerfelAnzahl = 1;
        do becher.wuerfeln(); while (becher.Wurf[0] != 1);
        Assert.Equal("0 Erfolge", becher.ToString());
        becher.EinsPatzt = true;
        Assert.Equal("Patzer", becher.ToString());
        do becher.wuerfeln(); while (becher.Wurf[0] == 1);
        Assert.Equal("0 Erfolge", becher.ToString());
        // With Grenze 1 the 1 is itself a success, so there is no botch and the text reads "1
        // Erfolge".
        becher.Grenze = 1;
        do becher.wuerfeln(); while (becher.Wurf[0] != 1);
        Assert.Equal("1 Erfolge", becher.ToString());
    }

    [Fact]
    public void XDyBleibtImBereichUndTrifftBeideEnden()
    {
        Becher becher = new Becher();
        bool eins = false, zehn = false;
        // Loops until both 1 and 10 have come up, which proves that the full range of the die is
        // reachable.
        while (!eins || !zehn)
        {
            int wurf = becher.xDy(1, 10);
            Assert.InRange(wurf, 1, 10);
            eins |= wurf == 1;
            zehn |= wurf == 10;
        }
        // Three six-sided dice must always total between 3 and 18.
        Assert.All(Enumerable.Range(0, 200).Select(i => becher.xDy(3, 6)), w => Assert.InRange(w, 3, 18));
    }

    [Fact]
    public void CheckTestZeigtGemischtenSchadenAufDerMinusVierStufe()
    {
        using (CheckTest form = new CheckTest())
        {
            form.Show();
            // DoEvents handles the messages that Show queued before the panel's values are read.
            Application.DoEvents();
            HealthPanel panel = Hilfe.finde<HealthPanel>(form, "healthPanel1");
            Assert.Equal(new[] { 3, 2, 1 }, new[] { panel.Bashes, panel.Lethals, panel.Aggravated });
            Assert.Equal("Abzug 4", panel.Statustext);
            Bitmap bild = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bild, new Rectangle(0, 0, panel.Width, panel.Height));
            Assert.Equal(Color.White.ToArgb(), bild.GetPixel(panel.Width - 3, 5).ToArgb());
        }
    }
}
