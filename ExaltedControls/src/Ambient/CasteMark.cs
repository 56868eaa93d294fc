/*
 * Draws one of five emblems into a given rectangle, chosen by a number from 0 to 4, using gold,
 * silver and white fills. The brushes and pen are static, so all instances share them. Inner
 * circles come from insetting the rectangle, and the half-disc points for case 4 are built once
 * and kept in m_pts.
 */
using System;
using System.Drawing;

namespace ExaltedControls.Ambient
{
	/// <summary>
	/// Male die Castemarke auf etwas.
	/// </summary>
	internal class CasteMark
	{
		private static SolidBrush m_goldBrush  = new SolidBrush(Color.Yellow);
		private static SolidBrush m_silverBrush  = new SolidBrush(Color.LightGray);
		private static SolidBrush m_whiteBrush  = new SolidBrush(Color.White);
		private static Pen m_goldPen = new Pen(Color.Yellow, 2);
		private Point[] m_pts;

		
		/**
		 * Male die Castemarke in das zur Verfügung gestellte Rechteck.
		 **/
		internal void paint(Graphics gr, Rectangle rec, int caste)
		{
			// Values outside 0 to 4 draw nothing.
			switch(caste)
			{
				case 0: eclipse(gr, rec);
					break;
				case 1: night(gr, rec);
					break;
				case 2: dawn(gr, rec);
					break;
				case 3: zenit(gr, rec);
					break;
				case 4: twilight(gr, rec);
					break;
			}
		}

		private void twilight(Graphics gr, Rectangle rec)
		{
			gr.FillEllipse(m_goldBrush, rec);
			// The points are built from the first rectangle only, and later calls reuse them even
			// when given another rectangle.
			if (m_pts == null)
				makeHalbkreis(rec);
			gr.FillPolygon(m_whiteBrush, m_pts);
			
		}

		/// <summary>
		/// Builds the lower half of an ellipse across the rectangle's middle row, inset by a sixth
		/// of the width. For a 42x42 rectangle at the origin: delta 7, left 7, right 35, ytop 21,
		/// bottom 35, a 14, b 14, anz 9. The seven inner points sit at angles of 20 to 140 degrees,
		/// and the positive sine places them below ytop.
		/// </summary>
		private void makeHalbkreis(Rectangle rec)
		{
			int delta = rec.Width/6;
			int left = rec.X+delta;
			int right = rec.Right-delta;
			int ytop = rec.Y+rec.Height/2;
			int bottom = rec.Bottom-delta;
			int x = (left+right)/2;
			double a = (right-left)/2.0;
			double b = bottom-ytop;
			int anz = (int)(a/3.0);
			anz *=2;
			anz++;
			m_pts = new Point[anz];
			m_pts[0] = new Point(right, ytop);
			m_pts[anz-1] = new Point(left, ytop);
			double phi = System.Math.PI/(anz);
			for (int i = 1; i<anz-1; i++)
			{
				m_pts[i] = new Point((int)(a*System.Math.Cos(i*phi)+x),(int)(b*System.Math.Sin(i*phi)+ytop));
			}
		}
		
		private void zenit(Graphics gr, Rectangle rec)
		{
			gr.FillEllipse(m_goldBrush, rec);
		}

		private void night(Graphics gr, Rectangle rec)
		{
			gr.FillEllipse(m_goldBrush, rec);
			gr.FillEllipse(m_whiteBrush, getSmaller(rec, 0.15));
		}

		private void dawn(Graphics gr, Rectangle rec)
		{
			gr.FillEllipse(m_goldBrush, getSmaller(rec, 0.1));
			gr.FillEllipse(m_whiteBrush, getSmaller(rec, 0.2));
			// Eight short gold strokes run inward by a seventh of the width from the corners and
			// edge midpoints, around the gold ring left between the two insets.
			int delta = rec.Width/7;
			gr.DrawLine(m_goldPen, rec.X, rec.Y, rec.X+delta, rec.Y+delta);
			gr.DrawLine(m_goldPen, rec.Right, rec.Y, rec.Right-delta, rec.Y+delta);
			gr.DrawLine(m_goldPen, rec.X, rec.Bottom, rec.X+delta, rec.Bottom-delta);
			gr.DrawLine(m_goldPen, rec.Right, rec.Bottom, rec.Right-delta, rec.Bottom-delta);
			gr.DrawLine(m_goldPen, rec.X, rec.Y+rec.Height/2, rec.X+delta, rec.Y+rec.Height/2);
			gr.DrawLine(m_goldPen, rec.Right, rec.Y+rec.Height/2, rec.Right-delta, rec.Y+rec.Height/2);
			gr.DrawLine(m_goldPen, rec.X+rec.Width/2, rec.Y, rec.X+rec.Width/2, rec.Y+delta);
			gr.DrawLine(m_goldPen, rec.X+rec.Width/2, rec.Bottom, rec.X+rec.Width/2, rec.Bottom-delta);
		}

		private void eclipse(Graphics gr, Rectangle rec)
		{
			gr.FillEllipse(m_goldBrush, rec);
			Rectangle innen = getSmaller(rec, 0.2);
			gr.FillEllipse(m_silverBrush, innen);
		}

		/// <summary>
		/// Bereitet das Kreiskästchen vor, indem es entsprechend am Rand abzieht.
		/// </summary>
		private Rectangle getSmaller(Rectangle rec, double p)
		{
			// Insets each side by p of the size, at least 1 pixel. Width 40 with p 0.15 gives X+6
			// and width 28; width 5 with p 0.1 gives X+1 and width 3.
			Rectangle newrec = rec;
			int delta = (int)(rec.Width*p);
			if (delta == 0) delta = 1;
			newrec.X += delta;
			newrec.Width -= 2*delta;
			delta = (int)(rec.Height*p);
			if (delta == 0) delta = 1;
			newrec.Y += delta;
			newrec.Height -= 2*delta;
			return newrec;
		}
	}
}
