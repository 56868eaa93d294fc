// Helpers for the tests: a fresh working folder per test, finding controls by their designer
// names, pressing buttons and menu items, and answering the modal dialogs the program opens.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Exalter;
using Exalter.Character;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Hilfe
{
    /// <summary>
    /// Props writes Exalter.ini into the working folder from its finalizer, so finalizers of
    /// earlier tests run first and every test gets a folder of its own.
    /// </summary>
    public static string neuerOrdner()
    {
        GC.Collect();
        GC.WaitForPendingFinalizers();
        string ordner = Path.Combine(Path.GetTempPath(), "exalter-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ordner);
        Directory.SetCurrentDirectory(ordner);
        return ordner;
    }

    public static Schaltzentrale starteHub()
    {
        Schaltzentrale hub = new Schaltzentrale();
        hub.Show();
        Application.DoEvents();
        return hub;
    }

    public static ExPlayer starteSpieler(ExaltedCharacter charakter)
    {
        ExPlayer spieler = new ExPlayer();
        spieler.Charakter = charakter;
        spieler.Show();
        Application.DoEvents();
        return spieler;
    }

    public static T finde<T>(Control wurzel, string name) where T : Control
    {
        Control[] gefunden = wurzel.Controls.Find(name, true);
        Assert.True(gefunden.Length == 1, name);
        return (T)gefunden[0];
    }

    public static string text(Control wurzel, string name)
    {
        return finde<Control>(wurzel, name).Text;
    }

    /// <summary>
    /// What failed inside a dialog handler; the dialog is closed and klick throws it.
    /// </summary>
    private static Exception m_fehler;

    public static void klick(Control wurzel, string name, int mal = 1)
    {
        Button knopf = finde<Button>(wurzel, name);
        for (int i = 0; i < mal; i++) knopf.PerformClick();
        Exception fehler = m_fehler;
        m_fehler = null;
        if (fehler != null) ExceptionDispatchInfo.Capture(fehler).Throw();
    }

    public static void menu(Form form, string text)
    {
        form.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();
    }

    public static void tab(ExPlayer spieler, string name)
    {
        finde<TabControl>(spieler, "tabMaster").SelectedTab = finde<TabPage>(spieler, name);
        Application.DoEvents();
    }

    /// <summary>
    /// Raises MouseUp as a click at x does, through the control's own event.
    /// </summary>
    public static void mausKlick(Control control, int x)
    {
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
    }

    /// <summary>
    /// Paints the control on white as a repaint of only ausschnitt does.
    /// </summary>
    public static Bitmap male(Control control, Rectangle ausschnitt)
    {
        Bitmap bild = new Bitmap(control.Width, control.Height);
        using (Graphics g = Graphics.FromImage(bild))
        {
            g.Clear(Color.White);
            g.SetClip(ausschnitt);
            typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new PaintEventArgs(g, ausschnitt) });
        }
        return bild;
    }

    public static int abweichungen(Bitmap a, Bitmap b, Rectangle ausschnitt)
    {
        int anzahl = 0;
        for (int x = ausschnitt.Left; x < ausschnitt.Right; x++)
            for (int y = ausschnitt.Top; y < ausschnitt.Bottom; y++)
                if (a.GetPixel(x, y) != b.GetPixel(x, y)) anzahl++;
        return anzahl;
    }

    /// <summary>
    /// Runs tu on the next modal form for which passt holds, once it is shown.
    /// </summary>
    public static Timer beimDialog(Func<Form, bool> passt, Action<Form> tu)
    {
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Visible && f.Modal && passt(f));
            if (form == null) return;
            timer.Stop();
            timer.Dispose();
            try { tu(form); }
            catch (Exception ex) { m_fehler = ex; form.Close(); }
        };
        timer.Start();
        return timer;
    }

    public static void beimSpieler(Action<ExPlayer> tu)
    {
        beimDialog(f => f is ExPlayer, f => { tu((ExPlayer)f); menu(f, "Close"); });
    }

    /// <summary>
    /// Answers the next open or save dialog with the given file.
    /// </summary>
    public static void beimDateiDialog(string datei)
    {
        beimDialog(f => f.GetType().FullName.Contains("DialogForm"), f =>
        {
            foreach (Control c in f.Controls)
            {
                ComboBox box = c as ComboBox;
                if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown && !(box.GetType().Name == "DirComboBox")) box.Text = datei;
            }
            f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        });
    }

    public static string speichereCharakter(string name, string datei)
    {
        ExaltedCharacter charakter = new ExaltedCharacter();
        charakter.CharName = name;
        charakter.save(datei);
        return Path.GetFullPath(datei);
    }

    public static StringWriter fangeKonsole()
    {
        StringWriter ausgabe = new StringWriter();
        Console.SetOut(ausgabe);
        return ausgabe;
    }
}
