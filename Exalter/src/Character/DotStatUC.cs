/*
 * Draws a labelled row of rating dots as a user control: the label sits on top and OnPaint splits
 * the dot panel's bounds into m_MaxDots equal cells, filling the dots that count as set and
 * outlining the rest. The constructor arguments fix the label text and both counts, and m_DotStyle
 * keeps its round default. Painting reads only these fields and the panel's bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Exalter.Character
{
    public partial class DotStatUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One brush and one pen are made per control and shared by every dot on every repaint.
        /// </summary>
        protected System.Drawing.SolidBrush m_brshBlack = new System.Drawing.SolidBrush(Color.Black);
        protected System.Drawing.Pen m_penBlack = new Pen(Color.Black);

        private int m_MaxDots = 5;
        private int m_NowDots = 1;

        private enDotStyle m_DotStyle = enDotStyle.dsKugel;

        public DotStatUC()
        {
            this.InitializeComponent();
            this.label1.Text = "DotStatUC";
            this.m_MaxDots = 5;
            this.m_NowDots = 1;
        }
        public DotStatUC(string text, int maxDots, int nowDots)
        {
            this.InitializeComponent();
            this.label1.Text = text;
            this.m_MaxDots = maxDots;
            this.m_NowDots = nowDots;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graph = e.Graphics;

            Rectangle rcDot = this.dotPanel.Bounds;

            // Integer division sets each cell's width before it becomes a double: the designer's
            // 147-pixel panel with 5 dots gives 29, and a m_MaxDots of zero throws
            // DivideByZeroException here.
            double dwidth = rcDot.Width / m_MaxDots;
            double dotsize = Math.Min(dwidth, rcDot.Height) - 2;
            float fX = rcDot.X + 1;
            float fY = rcDot.Y + 1;
            // The dot is square, so it is centred along the axis with room to spare: with 29-pixel
            // cells and a 22-pixel panel the diameter is 20, fX becomes the panel's X plus
            // (29 - 20) / 2 + 1 = 5.5 and fY stays at the panel's Y plus 1, which is 28.
            if (dwidth - 2 > dotsize)
                fX = rcDot.X + (float)((dwidth - dotsize) / 2 + 1);
            else
                fY = rcDot.Y + (float)((rcDot.Height - dotsize) / 2 + 1);
            int nSize = (int)dotsize;
            for (int j = 0; j < m_MaxDots; j++)
            {
                switch (m_DotStyle)
                {
                    case enDotStyle.dsKugel:
                        // Dots whose index is below m_NowDots are filled; later ones are only
                        // outlined.
                        if (j < m_NowDots)
                            graph.FillEllipse(m_brshBlack, (int)fX, (int)fY, nSize, nSize);
                        else
                            graph.DrawEllipse(m_penBlack, (int)fX, (int)fY, nSize, nSize);
                        break;
                    case enDotStyle.dsQuadrat:
                        if (j < m_NowDots)
                            graph.FillRectangle(m_brshBlack, (int)fX, (int)fY, nSize, nSize);
                        else
                            graph.DrawRectangle(m_penBlack, (int)fX, (int)fY, nSize, nSize);
                        break;
                }
                fX += (float)dwidth;
            }

        }

        private void DotStatUC_Click(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                m_brshBlack.Dispose();
                m_penBlack.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
