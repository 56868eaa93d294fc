/*
 * Moves a point inside a w×h box, using the SizeF Width and Height as x and y. Style 0 moves along
 * a velocity that bounces off the edges and sometimes drifts randomly within from..to. Style 1
 * wiggles the point by a random amount of up to 2 per axis, and any other style leaves it still.
 * The caller passes the bounds to every step(), so a resized area applies on the next step.
 */
using System.Drawing;

namespace ExaltedControls.Ambient
{
    class MovingPoint
    {
        private int m_style;
        private float m_from;
        private float m_to;
        private SizeF m_punkt;
        /// <summary>
        /// Move amount.
        /// </summary>
        private SizeF m_move;

        /// <summary>
        /// Mutation chance in percent.
        /// </summary>
        private int m_mutation;

        /// <summary>
        /// The start position is random within w×h, and each velocity component is random within
        /// from..to.
        /// </summary>
        public MovingPoint(int style, float from, float to, int w, int h, int muta)
        {
            m_style = style;
            m_from = from;
            m_to = to;
            m_punkt = new SizeF(AuraFeld.m_rnd.Next(w), AuraFeld.m_rnd.Next(h));
            m_move = new SizeF(AuraFeld.rndFloat(from, to), AuraFeld.rndFloat(from, to));
            m_mutation = muta;
        }
        public SizeF Punkt
        {
            get { return m_punkt; }
            set { m_punkt = value; }
        }
        public void step(int w, int h)
        {
            switch (m_style)
            {
                case 0:
                    stepVektor(w, h);
                    break;
                case 1:
                    stepWiggle(w, h);
                    break;
            }
        }

        private void stepWiggle(int w, int h)
        {
            // In wiggle mode, coordinates that leave the box are clamped to its edge rather than
            // bounced.
            m_punkt.Width += AuraFeld.rndFloat(-2.0f, 2.0f);
            if (m_punkt.Width > w )
            {
                m_punkt.Width = w;
            }
            else
            {
                if (m_punkt.Width < 0)
                {
                    m_punkt.Width = 0.0f;
                }
            }
            m_punkt.Height += AuraFeld.rndFloat(-2.0f, 2.0f);
            if (m_punkt.Height > h)
                m_punkt.Height = h;
            else
            {
                if (m_punkt.Height < 0)
                {
                    m_punkt.Height = 0.0f;
                }
            }
        }

        private void stepVektor(int w, int h)
        {
            m_punkt.Width += m_move.Width;
            // Hitting an edge clamps the point to it and reverses that axis, e.g. w=100, x=98 and
            // move 5 give 103, so x becomes 100 and move becomes -5. Only steps that touch no edge
            // may mutate the velocity.
            if (m_punkt.Width > w )
            {
                m_punkt.Width = w;
                m_move.Width *= -1.0f;
            }
            else
            {
                if (m_punkt.Width < 0)
                {
                    m_punkt.Width = 0.0f;
                    m_move.Width *= -1.0f;
                }
                else
                    m_move.Width = mutate(m_move.Width);
            }
            m_punkt.Height += m_move.Height;
            if (m_punkt.Height > h)
            {
                m_punkt.Height = h ;
                m_move.Height *= -1.0f;
            }
            else
            {
                if (m_punkt.Height < 0)
                {
                    m_punkt.Height = 0.0f;
                    m_move.Height *= -1.0f;
                }
                else
                    m_move.Height = mutate(m_move.Height);
            }
        }

        private float mutate(float p)
        {
            // With m_mutation percent odds per axis and step, the component is nudged by up to 1.5
            // and clamped to the from..to range given to the constructor.
            if ( AuraFeld.m_rnd.Next(100) < m_mutation)
            {
                // manipulate the direction a little bit
                p += AuraFeld.rndFloat(-1.5f, 1.5f);
                if (p < m_from)
                    p = m_from;
                else
                {
                    if (p > m_to)
                        p = m_to;
                }
            }
            return p;
        }
    }
}
