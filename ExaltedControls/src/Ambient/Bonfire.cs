/*
 * Animates a ring gradient that flows outward from the centre. The constructor seeds 20 colours
 * from white to yellow. Each step() drops the outermost colour and appends a new centre colour.
 * paint() draws the colours as nested ellipses, outermost first.
 */
using System;
using System.Drawing;

namespace ExaltedControls.Ambient
{
    class Bonfire
    {
        /// <summary>
        /// Index 0 is the outermost ring and the last index the centre, so shifting toward index 0
        /// moves colours outward.
        /// </summary>
        private Color[] m_cols;
        private int m_step;
        public Bonfire()
        {
            m_cols = new Color[20];
            m_step = 25;
            //color gradient
            for (int i = 0; i < m_cols.Length; i++)
            {
                // Blue falls by m_step per ring, e.g. i=1 gives 230 and i=10 gives 5; from i=11 it
                // clamps to 0, so the inner rings start pure yellow.
                int normb = 255 - i * m_step;
                if (normb < 0) normb = 0;
                m_cols[i] = Color.FromArgb(255, 255, normb);
            }
        }
        public void step()
        {
           //rotate colors
            Color rot = m_cols[0];
            for (int i = 1; i < m_cols.Length; i++)
            {
                m_cols[i - 1] = m_cols[i];
            }

            // After the shift, index 18 holds the previous centre colour, from which the new
            // centre colour is derived.
            int ri = m_cols.Length-2 ;
            int col = m_cols[ri].B;
            col -= m_step;              
            // When blue would drop below zero it restarts at 255, with red and green randomly
            // nudged and clamped to 0..255, so a new ring begins every 11 steps (255 down to 5,
            // then a reset).
            if (col < 0)
            {
                //find new red and green
                int r = Math.Max(Math.Min(m_cols[ri].R + AuraFeld.m_rnd.Next(-10, 10), 255), 0);
                int g = Math.Max(Math.Min(m_cols[ri].G + AuraFeld.m_rnd.Next(-10, 10), 255), 0);
                rot = Color.FromArgb(r, g, 255);
            }
            else
            {
                rot = Color.FromArgb(m_cols[ri].R, m_cols[ri].G, col);
            }
            m_cols[m_cols.Length - 1] = rot;
        }

        public void paint(Graphics g, Bitmap img)
        {
            //draw ellipses with colors as gradient
            //find a bounding rectangle
            int dx = img.Width / (2 * m_cols.Length);
            // With integer division an image narrower than 40 pixels gives dx 0, every ring then
            // covers the same rectangle, and only the last colour shows.
            int dy = img.Height / (2 * m_cols.Length);
            Rectangle rc = new Rectangle(0, 0, img.Width, img.Height);
            SolidBrush brsh = new SolidBrush(m_cols[0]);
            for (int i = 0; i < m_cols.Length; i++)
            {
                brsh.Color = m_cols[i];
                g.FillEllipse(brsh, rc);
                rc.X += dx;
                rc.Width -= 2 * dx;
                rc.Y += dy;
                rc.Height -= 2 * dy;
            }
            brsh.Dispose();
        }
    }
}
