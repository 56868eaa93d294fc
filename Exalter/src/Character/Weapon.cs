/*
 * Holds one weapon's values and moves them to and from a text stream, one value per line. save
 * writes eleven lines in a fixed order and load reads them back in that same order, so the two
 * must change together or saved files stop matching. The three damage entries start at -1.
 * AbilityValue turns the stored ability number into a value taken from the character passed in.
 */
using System;
using System.IO;

namespace Exalter.Character
{
    class Weapon
    {
        bool m_Fernwaffe = false;
        private int m_Angriff = 0;
        private int m_Ability = 0;
        private int m_extra = 0;
        private int m_Speed;
        private int m_Defence = 0;
        private string m_Waffe = "?";
        private int[] m_Schaden = new int[3];
        private int m_Rate = 0;
        private int m_Range = 0;

        public bool istFernwaffe
        {
            get { return m_Fernwaffe; }
            set { m_Fernwaffe = value; }
        }

        public int Angriff
        {
            get { return m_Angriff; }
            set { m_Angriff = value; }
        }

        public int Ability
        {
            get { return m_Ability; }
            set 
            { 
                m_Ability = value;
                // m_extra is the excess above 3: 4 gives 1 and 5 gives 2, lower values give 0.
                m_extra = (m_Ability > 3) ? m_Ability - 3 : 0;
            }
        }

        public int AbilityValue(ExaltedCharacter chr)
        {
            // With m_extra at 1 the result is the character's Essence plus the current dots of
            // Melee; every other case reads the ability stat at the stored number itself.
            if (m_extra == 1) return (chr.Essence + chr.getStat(enStatType.stAbility, (int)enAbility.stMelee).NowDots);
            return chr.getStat(enStatType.stAbility, this.Ability).NowDots;
        }

        public int Speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public int Defence
        {
            get { return m_Defence; }
            set { m_Defence = value; }
        }

        public string Waffe
        {
            get { return m_Waffe; }
            set { m_Waffe = value; }
        }

        public int[] Schaden
        {
            get { return m_Schaden; }
            set { m_Schaden = value; }
        }

        public int Rate
        {
            get { return m_Rate; }
            set { m_Rate = value; }
        }

        public int Range
        {
            get { return m_Range; }
            set { m_Range = value; }
        }

        public Weapon()
        {
            for (int i = 0; i < m_Schaden.Length; i++) this.m_Schaden[i] = -1;
        }
        internal void load(StreamReader sr)
        {
            // Lines are parsed in turn, so a missing line, where ReadLine returns null, or a
            // non-number throws and leaves the earlier fields already overwritten.
            this.Waffe = sr.ReadLine();
            this.Speed = int.Parse(sr.ReadLine());
            this.Schaden[(int)SchadensklasseEnum.skBash] = int.Parse(sr.ReadLine());
            this.Schaden[(int)SchadensklasseEnum.skLethal] = int.Parse(sr.ReadLine());
            this.Schaden[(int)SchadensklasseEnum.skAggravated] = int.Parse(sr.ReadLine());
            // bool.Parse accepts the True or False text that WriteLine produces for a bool in
            // save.
            this.istFernwaffe = bool.Parse(sr.ReadLine());
            this.Defence = int.Parse(sr.ReadLine());
            this.Angriff = int.Parse(sr.ReadLine());
            this.Ability = int.Parse(sr.ReadLine());
            this.Rate = int.Parse(sr.ReadLine());
            this.Range = int.Parse(sr.ReadLine());

        }
        internal void save(StreamWriter sw)
        {
            sw.WriteLine(this.Waffe);
            sw.WriteLine(this.Speed);
            sw.WriteLine(this.Schaden[(int)SchadensklasseEnum.skBash]);
            sw.WriteLine(this.Schaden[(int)SchadensklasseEnum.skLethal]);
            sw.WriteLine(this.Schaden[(int)SchadensklasseEnum.skAggravated]);
            sw.WriteLine(this.istFernwaffe);
            sw.WriteLine(this.Defence);
            sw.WriteLine(this.Angriff);
            sw.WriteLine(this.Ability);
            sw.WriteLine(this.Rate);
            sw.WriteLine(this.Range);
        }
    }
}
