/*
 * A cup of ten-sided dice. WuerfelAnzahl sets the pool and clears the last roll, wuerfeln rolls
 * the pool, and Erfolge counts the dice that show Grenze or more, each 10 twice with ZehnDoppelt.
 * xDy rolls a plain sum for values such as the initiative.
 */
using System;

namespace AswDiceControl
{
    public class Becher
    {
        private static Random m_rnd = new Random();

        private int m_wuerfelAnzahl;
        private int m_grenze = 7;
        private bool m_zehnDoppelt = true;
        private bool m_einsPatzt;
        private int[] m_wurf;

        public int WuerfelAnzahl
        {
            get { return m_wuerfelAnzahl; }
            set { m_wuerfelAnzahl = value; m_wurf = null; }
        }

        public int Grenze
        {
            get { return m_grenze; }
            set { m_grenze = value; }
        }

        public bool ZehnDoppelt
        {
            get { return m_zehnDoppelt; }
            set { m_zehnDoppelt = value; }
        }

        public bool EinsPatzt
        {
            get { return m_einsPatzt; }
            set { m_einsPatzt = value; }
        }

        /// <summary>
        /// The dice of the last roll, or null before a roll.
        /// </summary>
        public int[] Wurf
        {
            get { return m_wurf; }
        }

        public void wuerfeln()
        {
            m_wurf = new int[Math.Max(m_wuerfelAnzahl, 0)];
            for (int i = 0; i < m_wurf.Length; i++)
            {
                m_wurf[i] = m_rnd.Next(1, 11);
            }
        }

        public int Erfolge
        {
            get
            {
                int erfolge = 0;
                if (m_wurf == null) return 0;
                foreach (int w in m_wurf)
                {
                    if (w >= m_grenze) erfolge++;
                    if (w == 10 && m_zehnDoppelt) erfolge++;
                }
                return erfolge;
            }
        }

        public override string ToString()
        {
            if (m_wurf == null) return "";
            if (m_einsPatzt && Erfolge == 0 && Array.IndexOf(m_wurf, 1) >= 0) return "Patzer";
            return String.Format("{0} Erfolge", Erfolge);
        }

        public int xDy(int x, int y)
        {
            int summe = 0;
            for (int i = 0; i < x; i++)
            {
                summe += m_rnd.Next(1, y + 1);
            }
            return summe;
        }
    }
}
