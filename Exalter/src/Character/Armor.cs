/*
 * Holds one armor entry: a name, aggravated, bashing and lethal soak, a mobility penalty, fatigue
 * and two hardness values. The character creates it with neutral defaults and calls load or save
 * with a reader or writer already positioned at this entry, so its eight lines sit inline among
 * the character's other lines.
 */
namespace Exalter.Character
{
    using System;
    using System.IO;

    class Armor
    {
        private String m_Ruestung;

        public String Ruestung
        {
            get { return m_Ruestung; }
            set { m_Ruestung = value; }
        }
        private int m_SoakLethal;

        public int SoakLethal
        {
            get { return m_SoakLethal; }
            set { m_SoakLethal = value; }
        }
        private int m_SoakBash;

        public int SoakBash
        {
            get { return m_SoakBash; }
            set { m_SoakBash = value; }
        }
        private int m_SoakAggravated;

        public int SoakAggravated
        {
            get { return m_SoakAggravated; }
            set { m_SoakAggravated = value; }
        }
        private int m_MobPen;

        public int MobPen
        {
            get { return m_MobPen; }
            set { m_MobPen = value; }
        }
        private int m_fatigue;

        public int Fatigue
        {
            get { return m_fatigue; }
            set { m_fatigue = value; }
        }
        private int m_hardnessB;

        public int HardnessB
        {
            get { return m_hardnessB; }
            set { m_hardnessB = value; }
        }
        private int m_hardnessL;

        public int HardnessL
        {
            get { return m_hardnessL; }
            set { m_hardnessL = value; }
        }
        /// <summary>
        /// Starts with the name "?" and every number at zero; a character's default armor changes
        /// only the name.
        /// </summary>
        public Armor()
        {
            m_Ruestung = "?";
            m_SoakAggravated = 0;
            m_SoakBash = 0;
            m_SoakLethal = 0;
            m_MobPen = 0;
            m_fatigue = 0;
            m_hardnessB = 0;
            m_hardnessL = 0;
        }

        /// <summary>
        /// Reads exactly eight lines in the order save writes them: name, aggravated, bashing and
        /// lethal soak, MobPen, fatigue, HardnessB, HardnessL. This differs from the property
        /// order, so load and save must change together. A missing or non-numeric line makes
        /// int.Parse throw to the caller.
        /// </summary>
        internal void load(StreamReader sr)
        {
            m_Ruestung = sr.ReadLine();
            m_SoakAggravated =int.Parse( sr.ReadLine());
            m_SoakBash = int.Parse(sr.ReadLine());
            m_SoakLethal = int.Parse(sr.ReadLine());
            m_MobPen = int.Parse(sr.ReadLine());
            m_fatigue = int.Parse(sr.ReadLine());
            m_hardnessB = int.Parse(sr.ReadLine());
            m_hardnessL = int.Parse(sr.ReadLine());
        }

        internal void save(StreamWriter sw)
        {
            // The name takes one whole line, so a line break inside it would shift every later
            // field on reading.
            sw.WriteLine(m_Ruestung);
            sw.WriteLine(m_SoakAggravated);
            sw.WriteLine(m_SoakBash);
            sw.WriteLine(m_SoakLethal);
            sw.WriteLine(m_MobPen); 
            sw.WriteLine(m_fatigue);
            sw.WriteLine(m_hardnessB);
            sw.WriteLine(m_hardnessL);
        }
    }
}
