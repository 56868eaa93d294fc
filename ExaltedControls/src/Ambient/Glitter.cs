/*
 * Holds one glittering point at a random position inside width×height whose colour cycles. Each
 * step() moves red and green by their own step sizes of 20 to 50 and turns a step around when the
 * next value would leave 0..255. Blue keeps its small random start value.
 */
using System.Drawing;

namespace ExaltedControls.Ambient
{
    class Glitter
    {
        private int m_x;

        public int X
        {
            get { return m_x; }
            set { m_x = value; }
        }
        private int m_y;

        public int Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        private Color m_farbe;

        public Color Farbe
        {
            get { return m_farbe; }
            set { m_farbe = value; }
        }
        private int m_stepR;
        private int m_stepG;
        public Glitter( int width, int height)
        {
            m_x = AuraFeld.m_rnd.Next(width);
            m_y = AuraFeld.m_rnd.Next(height);
            m_stepR = AuraFeld.m_rnd.Next(20, 50);
            m_stepG = AuraFeld.m_rnd.Next(20, 50);
            m_farbe = Color.FromArgb( AuraFeld.m_rnd.Next(255), AuraFeld.m_rnd.Next(255), AuraFeld.m_rnd.Next(10));
        }
        public void step()
        {
            int r = m_farbe.R;
            int g = m_farbe.G;
            int b = m_farbe.B;
            // The direction flips before it is applied, e.g. red 240 with step 30 would reach 270,
            // so the step becomes -30 and red goes to 210.
            int x = r + m_stepR;
            if (x < 0 || x > 255)
                m_stepR = -m_stepR;
            int y = g + m_stepG;
            if (y < 0 || y > 255)
                m_stepG = -m_stepG;
            r += m_stepR;
            if (r < 0)
                r = 0;
            if (r > 255)
                r = 255;
            g += m_stepG;
            if (g < 0)
                g = 0;
            if (g > 255)
                g = 255;
            m_farbe = Color.FromArgb(r, g, b);
        }
    }
}
