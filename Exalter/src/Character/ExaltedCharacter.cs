/*
 * Models one character: nine attributes and twenty-five abilities as DotStatD entries, five health
 * levels, weapon and armor lists, six further values and the motes committed from each pool. The
 * constructor builds a complete default character. getStat hands out copies of a stat, while
 * setStat writes dot values within each stat's maximum. Derived properties compute initiative and
 * mote pools from the stored values on every access. load and save exchange the state through a
 * text file with one value per line, in an order fixed by both methods, and weapons and armor read
 * and write their own lines.
 */
namespace Exalter.Character
{
    using System;
    using System.IO;


    class ExaltedCharacter
    {
        //Strength, Dexterit, Stamina, Charisma, Manipulation, Appearance, Perception, Intelligence, Wits,
        public static string[] fixAttribute = { "Strength","Dexterity", "Stamina", "Charisma", "Manipulation", "Appearance",
            "Perception", "Intelligence", "Wits" };
        //Archery, Martial Arts, Melee, Thrown, War, Integrity, Performance, Presence, Resistance, Survival, Crafts,
        //Investigation, Lore, Medicine, Occult, Athletics, Awareness, Dodge, Larceny, Stealth, Bureaucracy, Linguistics, Ride, Sail, Socialise,
        public static string[] fixAbility = { "Archery", "Martial Arts", "Melee", "Thrown", "War", "Integrity", "Performance", "Presence",
            "Resistance", "Survival", "Crafts", "Investigation", "Lore", "Medicine", "Occult", "Athletics", "Awareness", "Dodge", "Larceny", 
            "Stealth", "Bureaucracy", "Linguistics", "Ride", "Sail", "Socialise" };
        /// <summary>
        /// Names of the six values in m_sonstWerte, in index order; the properties Willpower (0)
        /// through Valor (5) depend on this order.
        /// </summary>
        public static string[] fixSonder = { "Willpower", "Essence", "Compassion", "Conviction", "Temperance", "Valor" };

        private string m_charName;

        public string CharName
        {
            get { return m_charName; }
            set { m_charName = value; }
        }

        /// <summary>
        /// The health properties index m_health directly: HealthNull 0, HealthEins 1, HealthZwei 2,
        /// HealthVier 3, HealthInc 4.
        /// </summary>
        internal HealthLevel HealthNull
        {
            get { return m_health[0]; }
            set { m_health[0] = value; }
        }

        internal HealthLevel HealthEins
        {
            get { return m_health[1]; }
            set { m_health[1] = value; }
        }

        internal HealthLevel HealthZwei
        {
            get { return m_health[2]; }
            set { m_health[2] = value; }
        }

        internal HealthLevel HealthVier
        {
            get { return m_health[3]; }
            set { m_health[3] = value; }
        }

        internal HealthLevel HealthInc
        {
            get { return m_health[4]; }
            set { m_health[4] = value; }
        }

        internal Armor[] Armor
        {
            get { return m_Armor; }
            set { m_Armor = value; }
        }

        internal Weapon[] Waffen
        {
            get { return m_Waffen; }
            set { m_Waffen = value; }
        }

        /// <summary>
        /// Exposes the array itself, so a replacement needs at least six entries: the properties
        /// below index it directly, and load and save walk its full length.
        /// </summary>
        public int[] SonstWert
        {
            get { return m_sonstWerte; }
            set { m_sonstWerte = value; }
        }

        internal int Willpower
        {
            get { return m_sonstWerte[0]; }
            set { m_sonstWerte[0] = value; }
        }

        internal int Essence
        {
            get { return m_sonstWerte[1]; }
            set { m_sonstWerte[1] = value; }
        }

        internal int Compassion
        {
            get { return m_sonstWerte[2]; }
            set { m_sonstWerte[2] = value; }
        }

        internal int Conviction
        {
            get { return m_sonstWerte[3]; }
            set { m_sonstWerte[3] = value; }
        }

        internal int Temperance
        {
            get { return m_sonstWerte[4]; }
            set { m_sonstWerte[4] = value; }
        }

        internal int Valor
        {
            get { return m_sonstWerte[5]; }
            set { m_sonstWerte[5] = value; }
        }

        /// <summary>
        /// Dexterity dots plus Wits dots plus Essence; with the constructor defaults this is 1 + 1
        /// + 1 = 3.
        /// </summary>
        internal int BaseIni
        {
            get { return m_Attributes[(int)enAttribute.stDexterity].NowDots + m_Attributes[(int)enAttribute.stWits].NowDots + Essence; }
        }
   
        /// <summary>
        /// Three times Essence plus the four values at indexes 2 to 5; Willpower is not part of it.
        /// With Essence 2 and those four at 1 each: 3*2 + 4 = 10.
        /// </summary>
        internal int PersonalMotes
        {
            get { return 3 * Essence + Compassion + Conviction + Temperance + Valor; }
        }

        /// <summary>
        /// Same sum with seven times Essence: Essence 2 and four values of 1 give 7*2 + 4 = 18.
        /// </summary>
        internal int PeripheralMotes
        {
            get { return 7 * Essence + Compassion + Conviction + Temperance + Valor; }
        }

        /// <summary>
        /// Nothing clamps these, so committing more than a pool yields a negative free count.
        /// </summary>
        internal int FreePersonalMotes
        {
            get { return this.PersonalMotes - this.ComittedPersonal; }
        }

        internal int FreePeripheralMotes
        {
            get { return this.PeripheralMotes - this.ComittedPeripheral; }
        }
        /// <summary>
        /// Each position matches the same position in fixAttribute or fixAbility; the constructor,
        /// load and save all walk these arrays by index.
        /// </summary>
        private DotStatD[] m_Attributes = new DotStatD[9];
        private DotStatD[] m_Abilities = new DotStatD[25];
        private Weapon[] m_Waffen;
        private Armor[] m_Armor;
        private HealthLevel[] m_health = new HealthLevel[5];
        private int[] m_sonstWerte = new int[6];
        /// <summary>
        /// Motes committed from each pool; the Free properties subtract them and save stores them.
        /// </summary>
        private int m_comittedPersonal;

        public int ComittedPersonal
        {
            get { return m_comittedPersonal; }
            set { m_comittedPersonal = value; }
        }
        private int m_comittedPeripheral;

        public int ComittedPeripheral
        {
            get { return m_comittedPeripheral; }
            set { m_comittedPeripheral = value; }
        }

        /// <summary>
        /// Builds a default character: attributes at 1 of 5 dots, abilities at 0 of 5, health
        /// maximums 1, 2, 2, 1, 1, three unarmed weapons, one armor and every further value at 1.
        /// </summary>
        public ExaltedCharacter()
        {
            m_charName = "NoNi";
            // Fills the attributes and the first nine abilities together. The second loop
            // continues the abilities from index 9 to 24, which relies on there being fewer
            // attributes than abilities.
            for (int i = 0; i < m_Attributes.Length; i++)
            {
                m_Attributes[i] = new DotStatD();
                m_Attributes[i].Bezeichnung = ExaltedCharacter.fixAttribute[i];
                m_Attributes[i].MaxDots = 5;
                m_Attributes[i].NowDots = 1;
                m_Abilities[i] = new DotStatD();
                m_Abilities[i].Bezeichnung = fixAbility[i];
                m_Abilities[i].MaxDots = 5;
                m_Abilities[i].NowDots = 0;
            }
            for (int i = m_Attributes.Length; i < m_Abilities.Length; i++)
            {
                m_Abilities[i] = new DotStatD();
                m_Abilities[i].Bezeichnung = fixAbility[i];
                m_Abilities[i].MaxDots = 5;
                m_Abilities[i].NowDots = 0;
            }
            for (int i = 0; i < m_health.Length; i++)
            {
                m_health[i] = new HealthLevel();
                m_health[i].MaxDots = 1;
            }
            // Levels 1 and 2 get two boxes each, overriding the 1 set in the loop.
            this.HealthEins.MaxDots = 2;
            this.HealthZwei.MaxDots = 2;
            //StrikingWaffen
            m_Waffen = new Weapon[3];
            // Three fixed unarmed entries, Punch, Kick and Clinch; load replaces this array with
            // whatever the file lists.
            m_Waffen[0] = new Weapon();
            m_Waffen[0].Ability = 1;
            m_Waffen[0].Waffe = "Punch";
            m_Waffen[0].Schaden[(int)SchadensklasseEnum.skBash] = 0;
            m_Waffen[0].Speed = 5;
            m_Waffen[0].Angriff = 1;
            m_Waffen[0].Defence = 2;
            m_Waffen[0].Rate = 3;
            m_Waffen[0].Range = 0;
            m_Waffen[1] = new Weapon();
            m_Waffen[1].Waffe = "Kick";
            m_Waffen[1].Speed = 5;
            m_Waffen[1].Schaden[(int)SchadensklasseEnum.skBash] = 3;
            m_Waffen[1].Defence = -2;
            m_Waffen[1].Angriff = 0;
            m_Waffen[1].Ability = 1;
            m_Waffen[1].Rate = 2;
            m_Waffen[1].Range = 0;
            m_Waffen[2] = new Weapon();
            m_Waffen[2].Ability = 1;
            m_Waffen[2].Waffe = "Clinch";
            m_Waffen[2].Schaden[(int)SchadensklasseEnum.skBash] = 0;
            m_Waffen[2].Speed = 6;
            m_Waffen[2].Angriff = 0;
            m_Waffen[2].Defence = 0;
            m_Waffen[2].Rate = 1;
            m_Waffen[2].Range = 0;
            //Panzerung
            m_Armor = new Armor[1];
            // One default armor with the stock zero values and only its name changed.
            m_Armor[0] = new Armor();
            m_Armor[0].Ruestung = "Alltagskleidung";
            //Sonderwerte
            for (int i = 0; i < m_sonstWerte.Length; i++)
            {
                m_sonstWerte[i] = 1;
            }
            m_comittedPeripheral = 0;
            m_comittedPersonal = 0;
        }

        /// <summary>
        /// Returns a new DotStatD holding copies of the stored name and dot values, so changing the
        /// result leaves the character untouched. A negative index, an index past the array (for
        /// example attribute 9, with nine attributes) or another stat type returns the fresh
        /// DotStatD with nothing copied.
        /// </summary>
        public DotStatD getStat(enStatType type, int index)
        {
            DotStatD newDot = new DotStatD();
            if (index < 0)
                return newDot;
            switch (type)
            {
                case enStatType.stAbility:
                    if (index < m_Abilities.Length)
                    {
                        newDot.Bezeichnung = m_Abilities[index].Bezeichnung;
                        newDot.MaxDots = m_Abilities[index].MaxDots;
                        newDot.NowDots = m_Abilities[index].NowDots;
                    }
                    break;

                case enStatType.stAttribute:
                    if (index < m_Attributes.Length)
                    {
                        newDot.Bezeichnung = m_Attributes[index].Bezeichnung;
                        newDot.MaxDots = m_Attributes[index].MaxDots;
                        newDot.NowDots = m_Attributes[index].NowDots;
                    }
                    break;
                default: break;
            }
            return newDot;
        }

        /// <summary>
        /// Writes NowDots only when the index lies inside the chosen array and value does not
        /// exceed that stat's MaxDots. Otherwise the call does nothing and reports nothing, so
        /// setting 6 on a stat with MaxDots 5 keeps the old value.
        /// </summary>
        public void setStat(enStatType type, int index, int value)
        {
            switch (type)
            {
                case enStatType.stAbility:
                    if (index >= m_Abilities.Length || value > m_Abilities[index].MaxDots)
                        break;
                    m_Abilities[index].NowDots = value;
                    break;
                case enStatType.stAttribute:
                    if (index >= m_Attributes.Length || value > m_Attributes[index].MaxDots)
                        break;
                    m_Attributes[index].NowDots = value;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Reads the line order that save writes: name, 25 ability dots, 9 attribute dots, weapon
        /// count and weapons, armor count and armor, four health maximums, six further values, then
        /// committed peripheral and committed personal motes. Only NowDots is read for stats; names
        /// and maximums come from the constructor. Any exception is printed and turned into false,
        /// but fields assigned before the failing line keep their new values.
        /// </summary>
        public bool load(String datei)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(datei);
                m_charName = sr.ReadLine();
                String contents;
                // Abilities come before attributes, the reverse of the constructor's order; save
                // uses this same order.
                for (int i = 0; i < m_Abilities.Length; i++)
                {
                    contents = sr.ReadLine();
                    m_Abilities[i].NowDots = int.Parse(contents);
                }
                for (int i = 0; i < m_Attributes.Length; i++)
                {
                    contents = sr.ReadLine();
                    m_Attributes[i].NowDots = int.Parse(contents);
                }
                // The count line sizes a new array that replaces the current weapons; each Weapon
                // then reads its own lines from the same reader.
                int wNum = int.Parse(sr.ReadLine());
                m_Waffen = new Weapon[wNum];
                for (int i = 0; i < wNum; i++)
                {
                    m_Waffen[i] = new Weapon();
                    m_Waffen[i].load(sr);
                }
                wNum = int.Parse(sr.ReadLine());
                m_Armor = new Armor[wNum];
                for (int i = 0; i < wNum; i++)
                {
                    m_Armor[i] = new Armor();
                    m_Armor[i].load(sr);
                }
                // Only levels 0, 1, 2 and 4 are stored. HealthVier at index 3 is neither read nor
                // written and keeps its in-memory maximum.
                contents = sr.ReadLine();
                this.HealthNull.MaxDots = int.Parse(contents);
                contents = sr.ReadLine();
                this.HealthEins.MaxDots = int.Parse(contents);
                contents = sr.ReadLine();
                this.HealthZwei.MaxDots = int.Parse(contents);
                contents = sr.ReadLine();
                this.HealthInc.MaxDots = int.Parse(contents);
                for (int i = 0; i < m_sonstWerte.Length; i++)
                {
                    contents = sr.ReadLine();
                    m_sonstWerte[i] = int.Parse(contents);
                }
                // Peripheral comes before personal here and in save.
                contents = sr.ReadLine();
                m_comittedPeripheral = int.Parse(contents);
                contents = sr.ReadLine();
                m_comittedPersonal = int.Parse(contents);
                return true;
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); return false; }
            finally
            {
                // Closes the reader on success and on failure alike.
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// Overwrites the file with the line sequence load expects, ending each value with the
        /// writer's NewLine to match the WriteLine calls in Weapon and Armor. On any exception it
        /// prints the message and returns false, and the file may then hold only part of the data.
        /// </summary>
        public bool save(String datei)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(datei, false);
                sw.Write(m_charName + sw.NewLine);
                for (int i = 0; i < m_Abilities.Length; i++)
                {
                    sw.Write(m_Abilities[i].NowDots);
                    sw.Write(sw.NewLine);
                }
                for (int i = 0; i < m_Attributes.Length; i++)
                {
                    sw.Write(m_Attributes[i].NowDots);
                    sw.Write(sw.NewLine);
                }
                // Each count goes before its entries so load knows how many to read.
                sw.Write(m_Waffen.Length);
                sw.Write(sw.NewLine);
                for (int i = 0; i < m_Waffen.Length; i++)
                {
                    m_Waffen[i].save(sw);
                }
                sw.Write(m_Armor.Length);
                sw.Write(sw.NewLine);
                for (int i = 0; i < m_Armor.Length; i++)
                {
                    m_Armor[i].save(sw);
                }
                sw.Write(this.HealthNull.MaxDots);
                sw.Write(sw.NewLine);
                sw.Write(this.HealthEins.MaxDots);
                sw.Write(sw.NewLine);
                sw.Write(this.HealthZwei.MaxDots);
                sw.Write(sw.NewLine);
                sw.Write(this.HealthInc.MaxDots);
                sw.Write(sw.NewLine);
                for (int i = 0; i < m_sonstWerte.Length; i++)
                {
                    sw.Write(m_sonstWerte[i]);
                    sw.Write(sw.NewLine);
                }
                sw.Write(m_comittedPeripheral);
                sw.Write(sw.NewLine);
                sw.Write(m_comittedPersonal);
                sw.Write(sw.NewLine);
                sw.Close();
                return true;
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); return false; }
            finally
            {
                if (sw != null) sw.Close();
            }
        }
    }
}
