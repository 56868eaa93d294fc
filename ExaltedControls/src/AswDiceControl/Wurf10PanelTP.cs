/*
 * Shows the dice of its Becher's last roll over the aura that lies behind it: each die is its
 * number in a small square, filled where it is a success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ExaltedControls;

namespace AswDiceControl
{
    /// <summary>
    /// The panel paints all of its own area: OnPaintBackground is left empty and OnPaint draws
    /// either the aura picture or plain white, then the dice grid of its Becher's last roll.
    /// </summary>
    public class Wurf10PanelTP : System.Windows.Forms.Panel
    {
        private Becher m_becher;

        /// <summary>
        /// The aura this panel shows through, with the offset at which its image is drawn. Bounds
        /// are in the parent's coordinates, so the difference lines the image up when both controls
        /// share one parent.
        /// </summary>
        private AuraFeld m_backfeld;
        private int m_backx;
        private int m_backy;

        private Font m_font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
        private SolidBrush m_brshBlack = new SolidBrush(Color.Black);
        private SolidBrush m_brshWhite = new SolidBrush(Color.White);
        private Pen m_penBlack = new Pen(Color.Black);

        public Wurf10PanelTP()
        {
            m_becher = new Becher();
            m_backfeld = null;
        }

        public Becher Becher
        {
            get { return m_becher; }
        }

        /// <summary>
        /// Paint handler for an AuraFeld. The offset is worked out again only when a different aura
        /// calls. Invalidate then repaints the dice over the aura's new image each time the aura
        /// paints.
        /// </summary>
        public void backPaint(object sender, PaintEventArgs e)
        {
            if (m_backfeld != (AuraFeld)sender)
            {
                m_backfeld = (AuraFeld)sender;

                m_backx = m_backfeld.Bounds.X - this.Bounds.X;
                m_backy = m_backfeld.Bounds.Y - this.Bounds.Y;
            }
            this.Invalidate();
        }

        /// <summary>
        /// OnPaint draws the background itself, so the panel skips the separate erase here.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (m_backfeld != null)
                g.DrawImage(m_backfeld.Image, m_backx, m_backy);
            else
                g.Clear(Color.White);

            int[] wurf = m_becher.Wurf;
            if (wurf == null) return;

            int seite = 20;
            // Cells are 20 pixels with a 2-pixel gap, and 2 pixels of width are left for the
            // border. For a width of 200 that gives 198 / 22 = 9 columns. A width under 24 still
            // gives one column, so the index maths never divides by zero.
            int spalten = Math.Max(1, (this.Width - 2) / (seite + 2));
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < wurf.Length; i++)
            {
                // The index fills rows left to right. With 9 columns, die 9 lands in row 1, column
                // 0, with its square at (1, 23).
                Rectangle rc = new Rectangle(1 + (i % spalten) * (seite + 2), 1 + (i / spalten) * (seite + 2), seite, seite);
                // The fill depends on Grenze alone. A 10 that counts twice is filled like any
                // other success.
                bool erfolg = wurf[i] >= m_becher.Grenze;
                if (erfolg)
                    g.FillRectangle(m_brshBlack, rc);
                else
                    g.FillRectangle(m_brshWhite, rc);
                g.DrawRectangle(m_penBlack, rc);
                // The digit takes the opposite colour to its square so it stays readable on the
                // black fill.
                g.DrawString(wurf[i].ToString(), m_font, erfolg ? m_brshWhite : m_brshBlack, rc, format);
            }
            format.Dispose();
        }
    }
}
