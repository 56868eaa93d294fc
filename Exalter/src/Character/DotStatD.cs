/*
 * Plain holder for a labelled trait: its label, maximum dots and current dots, read and set with
 * no check that the current count stays within the maximum.
 */
namespace Exalter.Character
{
    class DotStatD
    {
        private string m_Bezeichnung;
        private int m_MaxDots;
        private int m_NowDots;

        public string Bezeichnung
        {
            get { return m_Bezeichnung; }
            set { m_Bezeichnung = value; }
        }

        public int MaxDots
        {
            get { return m_MaxDots; }
            set { m_MaxDots = value; }
        }

        public int NowDots
        {
            get { return m_NowDots; }
            set { m_NowDots = value; }
        }
    }



}
