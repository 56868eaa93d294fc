/*
 * Tracks damage on one health level as three nested counters, bashing, lethal and aggravated, each
 * capped at MaxDots. addInjury adds a dot of kind 1..3 and also raises every lighter counter.
 * removeInjury removes a dot only when no heavier counter would then exceed it. Starting from
 * AggavatedDots ≤ LethalDots ≤ BashDots, both keep that order. Both return 0 on success, and any
 * other kind changes nothing and returns 0.
 */
namespace Exalter.Character
{
    public class HealthLevel
    {
        private string m_level;

        public string Level
        {
            get { return m_level; }
            set { m_level = value; }
        }
        private int m_maxDots;
        private int m_bashDots;
        private int m_lethalDots;
        private int m_aggavatedDots;

        public int MaxDots
        {
            get { return m_maxDots; }
            set { m_maxDots = value; }
        }
        public int BashDots
        {
            get { return m_bashDots; }
            set { m_bashDots = value; }
        }
        public int LethalDots
        {
            get { return m_lethalDots; }
            set { m_lethalDots = value; }
        }
        public int AggavatedDots
        {
            get { return m_aggavatedDots; }
            set { m_aggavatedDots = value; }
        }
        public int Lines
        {
            get
            {
                // Counts rows of five dots, rounded up: 7 dots gives 1.4, which truncates to 1 and
                // is raised to 2; 0 dots gives 0.
                int ret = (int)((double)m_maxDots / 5);
                if( ((double)m_maxDots / 5) > ret )
                    ret++;
                return ret;
            }
        }
        /// <summary>
        /// Returns the kind's own number when its counter was already full and nothing was added.
        /// It returns a lighter kind's number when the new dot was added but that lighter counter
        /// was full and could not follow.
        /// </summary>
        public int addInjury( int which)
        {
            int ret = 0;
            switch (which)
            {
                case 1:
                    if (m_bashDots < m_maxDots)
                        m_bashDots++;
                    else
                        ret = 1;
                    break;
                case 2:
                    if (m_lethalDots < m_maxDots)
                    {
                        m_lethalDots++;
                        // A full bashing counter already holds every box, so the order stays
                        // intact without raising it.
                        if (m_bashDots == m_maxDots)
                            ret = 1;
                        else
                            m_bashDots++;
                    }
                    else
                        ret = 2;
                    break;
                case 3:
                    if (m_aggavatedDots < m_maxDots)
                    {
                        m_aggavatedDots++;
                        if (m_lethalDots == m_maxDots)
                            ret = 2;
                        else
                        {
                            m_lethalDots++;
                            if (m_bashDots == m_maxDots)
                                ret = 1;
                            else
                                m_bashDots++;
                        }
                    }
                    else
                        ret = 3;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the kind's number when its counter is already empty. It returns -1 when removal
        /// would drop it below the next heavier counter, e.g. bashing 2 with lethal 2 blocks
        /// healing a bashing dot.
        /// </summary>
        internal int removeInjury(int p)
        {
            int ret = 0;
            switch (p)
            {
                case 1:
                    if (m_bashDots > 0)
                    {
                        if (m_lethalDots < m_bashDots)
                            m_bashDots--;
                        else
                            ret = -1;
                    }
                    else
                        ret = 1;
                    break;
                case 2:
                    if (m_lethalDots > 0)
                    {
                        if (m_aggavatedDots < m_lethalDots)
                        {
                            m_lethalDots--;
                        }
                        else
                            ret = -1;
                    }
                    else
                        ret = 2;
                    break;
                case 3:
                    if (m_aggavatedDots > 0)
                    {
                        m_aggavatedDots--;
                    }
                    else
                        ret = 3;
                    break;
            }
            return ret;
        }
    }
}
