/*
 * Shows a caption and a row of dots rating a value: the first NowDots of MaxDots dots are filled
 * and the rest outlined. OnPaint splits the client area into a caption half and a dot half by
 * DotPosition. It scales the caption font to fit its half and draws each dot as a circle or a
 * square by DotStyle. Releasing the mouse on the left half lowers NowDots by one, on the right
 * half raises it, and then repaints.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;



namespace ExaltedControls
{
    public enum enDotStyle
    {
        dsKugel,
        dsQuadrat
    }
    public enum enDotPosition
    {
        dpRight,
        dpBottom
    }
    public class DotStatPanel : Panel
    {
        private int m_MaxDots;
        private int m_NowDots;
        private string m_Bezeichnung;

        public int MaxDots
        {
            get { return m_MaxDots; }
            // A value below NowDots is ignored, so NowDots never exceeds MaxDots through these
            // setters.
            set { if (NowDots <= value) m_MaxDots = value; }
        }
        public int NowDots
        {
            get { return m_NowDots; }
            // A value above MaxDots is ignored without notice.
            set { if (value <= MaxDots) m_NowDots = value; }
        }
        public string Bezeichnung
        {
            get { return m_Bezeichnung; }
            set { m_Bezeichnung = value; }
        }
        private enDotStyle m_DotStyle = enDotStyle.dsKugel;

        public enDotStyle DotStyle
        {
            get { return m_DotStyle; }
            set { m_DotStyle = value; Invalidate(); }
        }

        private enDotPosition m_DotPosition = enDotPosition.dpBottom;

        public enDotPosition DotPosition
        {
            get { return m_DotPosition; }
            set { m_DotPosition = value; Invalidate(); }
        }
        protected SolidBrush m_brshBlack = new SolidBrush(Color.Black);
        protected Pen m_penBlack = new Pen(Color.Black);
        public DotStatPanel()
        {
            InitializeComponent();
            // MaxDots must be set before NowDots, because while MaxDots is still 0 the NowDots
            // setter would reject 1.
            this.MaxDots = 5;
            this.NowDots = 1;
            this.Bezeichnung = "nix";
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rc = this.ClientRectangle;
            Rectangle rcCap = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
            Rectangle rcDot = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
            // dpRight puts the caption on the left and the dots on the right; dpBottom and any
            // other value put the caption on top and the dots below.
            switch (m_DotPosition)
            {
                case enDotPosition.dpRight:
                    rcCap.Width = rc.Width / 2;
                    rcDot.Width = rc.Width - rcCap.Width;
                    rcDot.X = rc.X + rcCap.Width;
                    break;
                case enDotPosition.dpBottom:
                    rcCap.Height = rc.Height / 2;
                    rcDot.Height = rc.Height - rcCap.Height;
                    rcDot.Y = rc.Y + rcCap.Height;
                    break;
                default:
                    rcCap.Height = rc.Height / 2;
                    rcDot.Height = rc.Height - rcCap.Height;
                    rcDot.Y = rc.Y + rcCap.Height;
                    break;
            }

            //start font size, adapted to the caption area below
            float fontsize = 10.0f;
            // The text is measured at 10 points, then a cross-multiplied aspect test picks the
            // limiting side. E.g. a 100×20 caption area and a 50×15 text give 1500 ≥ 1000, so the
            // height limits and the size scales by 20/15 to about 13.3.
            Font font = new Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Regular);

            //bezeichnung size
            SizeF bezSize = g.MeasureString(m_Bezeichnung, font);

            //calculate the fontsize to fit in rcCap
            if (bezSize.Height * rcCap.Width < rcCap.Height * bezSize.Width)
            {
                if (bezSize.Width > 0)
                    fontsize *= rcCap.Width / bezSize.Width;
            }
            else
            {
                if (bezSize.Height > 0)
                    fontsize *= rcCap.Height / bezSize.Height;
            }
            // The font is rebuilt only when the truncated size differs from 10, with a floor of 1,
            // and the text is remeasured so the centring uses the final size.
            if ((int)fontsize != 10)
            {
                if ((int)fontsize < 1)
                    fontsize = 1.0f;

                font.Dispose();
                font = new Font(FontFamily.GenericSansSerif, fontsize, FontStyle.Regular);
                bezSize = g.MeasureString(m_Bezeichnung, font);
            }
            //calculate the drawing offset of text
            float x = rcCap.X + (rcCap.Width - bezSize.Width) / 2;
            float y = rcCap.Y + (rcCap.Height - bezSize.Height) / 2;
            //draw the text
            g.DrawString(m_Bezeichnung, font, m_brshBlack, x, y);
            font.Dispose();
            // Zero dots would divide by zero below, so only the caption is drawn.
            if (m_MaxDots == 0) return;

            //draw the dots
            double dwidth = rcDot.Width / m_MaxDots;
            //largest dot that fits into dwidth and the height of rcDot
            double dotsize = Math.Min(dwidth, rcDot.Height) - 2;
            x = rcDot.X + 1;
            y = rcDot.Y + 1;
            // Cells are whole pixels from integer division. The dot is centred across its spare
            // dimension, e.g. a 100×30 area with 5 dots gives cells of 20 and a dot size of 18, so
            // x starts 1 in and y 7 down.
            if (dwidth - 2 > dotsize)
            {
                x = rcDot.X + (float)((dwidth - dotsize) / 2 + 1);
            }
            else
            {
                y = rcDot.Y + (float)((rcDot.Height - dotsize) / 2 + 1);
            }
            int nSize = (int)dotsize - 1;
            for (int i = 0; i < m_MaxDots; i++)
            {
                switch ( m_DotStyle)
                {
                    case enDotStyle.dsKugel:
                        if (i < m_NowDots)
                            g.FillEllipse(m_brshBlack, (int)x, (int)y, nSize, nSize);
                        else
                            g.DrawEllipse( m_penBlack, (int)x, (int)y, nSize, nSize);
                        break;
                    case enDotStyle.dsQuadrat:
                        if (i < m_NowDots)
                            g.FillRectangle(m_brshBlack, (int )x, (int)y, nSize, nSize);
                        else
                            g.DrawRectangle( m_penBlack, (int)x, (int)y, nSize, nSize);
                        break;
                }
                x += (float)dwidth;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUp);

            this.ResumeLayout(false);

        }
        public void onMouseUp(object sender, MouseEventArgs e)
        {
            // The bound checks keep NowDots within 0..MaxDots whichever half is clicked.
            int col = this.Bounds.Width / 2;
            if (e.X < col)
            {
                if (NowDots > 0)
                    NowDots -= 1;
            }
            else
            {
                if (NowDots < MaxDots)
                    NowDots += 1;
            }
            Invalidate();
        }

    }
}
