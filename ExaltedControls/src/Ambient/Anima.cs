/*
 * Animates a fading trail of random closed polygons on a bitmap that is not cleared between
 * frames. Fifteen ring slots hold past vertex sets. step moves each vertex through its MovingPoint
 * and writes the new shape into slot m_nowpaint. paint then erases the oldest slot in white and
 * redraws the others, brightening their pens as it goes. Randomness comes from the shared
 * AuraFeld.m_rnd, which must exist before the first call.
 */
using System;
using System.Drawing;

namespace ExaltedControls.Ambient
{
	internal class Anima
	{
		private Pen[] m_pen;
		private Pen m_whitepen;
		private Point[][] m_points;
		private MovingPoint[] m_mover;
		private byte m_r;
		private byte m_g;
		private byte m_b;
		private int m_polygonsize;
		private int m_polygoncount;
		private int m_nowpaint;

		/// <summary>
		/// All slots start with the same shape and one shared random colour, and each polygon gets
		/// 10 to 19 vertices.
		/// </summary>
		private void init(int w, int h)
		{
			m_polygoncount = 15;
			m_polygonsize = AuraFeld.m_rnd.Next(10, 20);
			m_points = new Point[m_polygoncount][];
			m_mover = new MovingPoint[m_polygonsize];
			m_r = (byte)AuraFeld.m_rnd.Next(256);
			m_g = (byte)AuraFeld.m_rnd.Next(256);
			m_b = (byte)AuraFeld.m_rnd.Next(256);
			m_pen = new Pen[m_polygoncount];
			for (int j = 0; j<m_polygoncount; j++)
			{
				m_pen[j] = new Pen(Color.FromArgb(m_r, m_g, m_b));
				m_points[j] = new Point[m_polygonsize];
			}
			for (int i = 0; i<m_polygonsize; i++)
			{
				m_mover[i] = new MovingPoint(0, -5, 5, w, h, 30);
				for (int j = 0; j<m_polygoncount; j++)
				{
					m_points[j][i].X = (int)m_mover[i].Punkt.Width;
					m_points[j][i].Y = (int)m_mover[i].Punkt.Height;
				}
			}
			m_whitepen = new Pen(Color.White);
		}

		private void step(int w, int h)
		{
			if (m_pen == null) init(w, h);
			// The new shape overwrites the slot that paint wiped in white on the frame before.
			m_nowpaint ++;
			m_nowpaint %= m_polygoncount;

			varycolor();

			for (int i = 0; i<m_polygonsize; i++)
			{
				m_mover[i].step(w, h);
				m_points[m_nowpaint][i].X = (int)m_mover[i].Punkt.Width;
				m_points[m_nowpaint][i].Y = (int)m_mover[i].Punkt.Height;
			}
			
		}

		private void varycolor()
		{
			int change = AuraFeld.m_rnd.Next(-10, 10);

			switch(AuraFeld.m_rnd.Next(3))
			{
				case 0: m_r = (byte)Math.Min(Math.Max(m_r+change, 0), 255);
					break;
				case 1: m_g = (byte)Math.Min(Math.Max(m_g+change, 0), 255);
					break;
				case 2: m_b = (byte)Math.Min(Math.Max(m_b+change, 0), 255);
					break;
			}
			// Only the newest pen takes the drifted colour, which also undoes the brightening it
			// built up while older.
			m_pen[m_nowpaint].Color = Color.FromArgb(m_r, m_g, m_b);
		}
		public void paint(Graphics g, Bitmap img)
		{
			if (m_points == null) init(img.Width, img.Height);

			step(img.Width, img.Height);

			// The slot after m_nowpaint is the oldest, so drawing it white wipes it off the
			// uncleared buffer.
			g.DrawPolygon(m_whitepen, m_points[(m_nowpaint+1)%m_polygoncount]);

			// Runs from oldest to second newest, so the slot that step just filled is first drawn
			// on the next frame.
			int i = (m_nowpaint+2)%m_polygoncount;
			do 
			{
				g.DrawPolygon(m_pen[i], m_points[i]);
				lighter(i);
				i = (i+1)%m_polygoncount;
			} 
			while (i!=m_nowpaint);
		}

		/// <summary>
		/// Each draw scales every channel by 1.2, capped at 255: 100 becomes 120, then 144, while 0
		/// stays 0.
		/// </summary>
		private void lighter(int i)
		{
			int r = (int) (m_pen[i].Color.R*1.2);
			if (r > 255) r = 255;
			int g = (int) (m_pen[i].Color.G*1.2);
			if (g > 255) g = 255;
			int b = (int) (m_pen[i].Color.B*1.2);
			if (b > 255) b = 255;
			m_pen[i].Color = Color.FromArgb(r,g,b);
		}
	}
}
