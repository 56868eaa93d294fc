/*
 * Draws a damage track of five penalty rows, each a label followed by boxes marked from the counts
 * in its HealthLevel, and sums or interprets those counts for callers. addInjury and removeInjury
 * pass leftover amounts along the rows in opposite orders. Painting goes through a private bitmap
 * that can first receive a copy of an AuraFeld's image, offset so the aura appears behind the
 * panel. backPaint, given that AuraFeld as sender, sets this up.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Exalter.Character;

namespace ExaltedControls
{
	/// <summary>
	/// Stellt die Lebenspunkte eines Spielers dar
	/// </summary>
	public class HealthPanel : System.Windows.Forms.Panel
	{
		private	HealthLevel m_null;
		private HealthLevel m_eins;
		private HealthLevel m_zwei;
		private HealthLevel m_vier;
		private HealthLevel m_inc;

		private SolidBrush m_Brush;
		private Pen m_Pen;

		private AuraFeld m_backfeld;
		private int m_backx;
		private int m_backy;

		private Bitmap m_backBuffer;

		public HealthLevel LevelNull
		{
			get{ return m_null; }
			set{ m_null = value; }

		}
		public HealthLevel LevelEins
		{
			get{ return m_eins; }
			set{ m_eins = value; }
		}
		public HealthLevel LevelZwei
		{
			get{ return m_zwei; }
			set{ m_zwei = value; }
		}
		public HealthLevel LevelVier
		{
			get{ return m_vier; }
			set{ m_vier = value; }
		}
		public HealthLevel LevelInc
		{
			get{ return m_inc; }
			set{ m_inc = value; }
		}
		private int Lines
		{
			get
			{
				// Returns 0 before the levels exist; otherwise it sums the rows' line counts,
				// which OnPaint uses to size the grid.
				if ( m_null == null) return 0;
				return m_null.Lines + m_eins.Lines + m_zwei.Lines + m_vier.Lines + m_inc.Lines;
			}
		}

		public string Statustext
		{
			get
			{
				// Below the Inc penalty of 10 the penalty number is shown; otherwise the worst
				// damage in the Inc row picks the text.
				if (Abzug < 5)
					return "Abzug " + Abzug;
				if (m_inc.AggavatedDots > 0)
					return "zerlegt";
				if (m_inc.LethalDots > 0)
					return "sterbend";
				return "Bewusstlos";
			}
		}




		public int Abzug
		{
			get
			{
				// Only BashDots are checked, from Inc back to -1, and the first row holding any
				// gives the penalty: 10, 4, 2, 1 or else 0.
				if (m_inc.BashDots > 0)
					return 10;
				if (m_vier.BashDots > 0)
					return 4;
				if (m_zwei.BashDots > 0)
					return 2;
				if (m_eins.BashDots > 0)
					return 1;
				return 0;
			}
		}

		public int Bashes
		{
			get{ return m_null.BashDots + m_eins.BashDots + 
				m_zwei.BashDots +m_vier.BashDots + m_inc.BashDots; }
		}
		public int Lethals
		{
			get{ return m_null.LethalDots + m_eins.LethalDots + 
				m_zwei.LethalDots +m_vier.LethalDots + m_inc.LethalDots; }
		}
		public int Aggravated
		{
			get{ return m_null.AggavatedDots + m_eins.AggavatedDots +
				m_zwei.AggavatedDots +m_vier.AggavatedDots + m_inc.AggavatedDots; }
		}

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/**
		 * Baut ein Lebensmessgerät mit voll aufgedeckten aktuellen Werten auf. 
		 * Nutzen, wenn Auge auf ausgewähltem Exalten ruht.
		 **/
		public HealthPanel()
		{
			m_backfeld = null;
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			initAll();
		}

		/**
		 * Baut Lebensmessgeraet aller Werte auf 0 auf.
		 **/
		private void initAll()
		{
			// Box counts per row are 1, 2, 2, 1 and 1, labelled -0, -1, -2, -4 and Inc, and every
			// count starts empty.
			m_null = new HealthLevel();
			m_eins = new HealthLevel();
			m_zwei = new HealthLevel();
			m_vier = new HealthLevel();
			m_inc = new HealthLevel();

			m_Brush = new SolidBrush( Color.Black );
 			m_Pen = new Pen( Color.Black);

			m_null.Level = "-0";
			m_null.MaxDots = 1;
			m_null.BashDots = 0;
			m_null.LethalDots = 0;
			m_null.AggavatedDots = 0;

			m_eins.Level = "-1";
			m_eins.MaxDots = 2;
			m_eins.BashDots = 0;
			m_eins.LethalDots = 0;
			m_eins.AggavatedDots = 0;

			m_zwei.Level = "-2";
			m_zwei.MaxDots = 2;
			m_zwei.BashDots = 0;
			m_zwei.LethalDots = 0;
			m_zwei.AggavatedDots = 0;

			m_vier.Level = "-4";
			m_vier.MaxDots = 1;
			m_vier.BashDots = 0;
			m_vier.LethalDots = 0;
			m_vier.AggavatedDots = 0;

			m_inc.Level = "Inc";
			m_inc.MaxDots = 1;
			m_inc.BashDots = 0;
			m_inc.LethalDots = 0;
			m_inc.AggavatedDots = 0;	
		}

		public HealthPanel(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			initAll();
		}

		public void backPaint(object sender, PaintEventArgs e)
		{
			// sender is cast, so it must be an AuraFeld. The offset between the two controls is
			// taken only when the sender changes, and is kept until a different one arrives.
			if (m_backfeld != (AuraFeld)sender)
			{
				m_backfeld = (AuraFeld)sender;

				m_backx = m_backfeld.Bounds.X - this.Bounds.X;
				m_backy = m_backfeld.Bounds.Y - this.Bounds.Y;
			}
			// Repainting whenever the aura paints keeps the copied backdrop in step with its
			// animation.
			this.Invalidate();
		}


		/// <summary>
		/// Left empty because OnPaint copies a full-size buffer over the control.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/**
		 * Stellt die Lebuenspunkte anhand seiner Felderanzahlen dar
		 **/
		protected override void OnPaint(PaintEventArgs e)
		{
			// A bitmap cannot be made with zero size, so a collapsed control draws nothing.
			if (this.Width < 1 || this.Height < 1) return;
			if (m_backBuffer == null || m_backBuffer.Size != this.Size)
			{
				if (m_backBuffer != null) m_backBuffer.Dispose();
				m_backBuffer = new Bitmap(this.Width, this.Height);
			}
			Graphics g = Graphics.FromImage(m_backBuffer);

			if (m_backfeld != null)
			{
				// Drawn at the offset so the overlapping part of the aura lines up behind this
				// panel. Areas it does not cover keep whatever the reused buffer held before.
				g.DrawImage(m_backfeld.Image, m_backx, m_backy);
			}
			else
				g.Clear(Color.White);

			if (Lines < 1) { g.Dispose(); return; }
			
			// Both operands are int, so the division truncates: height 100 with 7 lines gives 14,
			// not about 14.3.
			float seite = this.ClientRectangle.Height / Lines;// Die Seitenlänge eines Gitterfelds im Gitter

			// Font size is 60 percent of a cell, rounded, so 14 gives 8. Below 3, nothing more is
			// drawn.
			int fonty = (int)(seite*0.6+0.5);

			if (fonty < 3) { g.Dispose(); return; }

			Font font = new Font(FontFamily.GenericSansSerif, fonty, FontStyle.Regular);

			// Finds the widest label, keeping its text for re-measuring, and the widest row,
			// capped at 5 boxes.
			SizeF pos = g.MeasureString(m_eins.Level, font);
			float labelwidth = pos.Width;
			int columns = Math.Min(m_eins.MaxDots,5);
			
			string longest = m_eins.Level;

			pos = g.MeasureString(m_inc.Level, font);
			columns = Math.Max(columns, Math.Min(m_inc.MaxDots,5));
			if (pos.Width > labelwidth)
			{
				labelwidth = pos.Width;
				longest = m_inc.Level;
			}

			pos = g.MeasureString(m_null.Level, font);
			columns = Math.Max(columns, Math.Min(m_null.MaxDots,5));
			if (pos.Width > labelwidth)
			{
				labelwidth = pos.Width;
				longest = m_null.Level;
			}

			pos = g.MeasureString(m_vier.Level, font);
			columns = Math.Max(columns, Math.Min(m_vier.MaxDots,5));
			if (pos.Width > labelwidth)
			{
				labelwidth = pos.Width;
				longest = m_vier.Level;
			}

			pos = g.MeasureString(m_zwei.Level, font);
			columns = Math.Max(columns, Math.Min(m_zwei.MaxDots,5));
			if (pos.Width > labelwidth)
			{
				labelwidth = pos.Width;
				longest = m_zwei.Level;
			}

			float totalWidth = columns*seite+labelwidth+1;

			if (totalWidth < 2) { font.Dispose(); g.Dispose(); return; } // Wird in dem Fall nicht handlebar sein.

			// When the grid is too wide, cells shrink by the width ratio and the font is rebuilt.
			// Example: width 50, 2 columns, cell 14 and label 30 give a total of 59, so cells
			// become about 11.9 and the font 7.
			if (totalWidth > this.ClientRectangle.Width)
			{// Wenn die Breite der gewählten seite ungenügend is
				seite *= this.ClientRectangle.Width/totalWidth;
				font.Dispose();
				fonty = (int)(seite*0.6+0.5);
				if (fonty < 3) { g.Dispose(); return; } // handlungsunfähigkeitsgrenze
				font = new Font(FontFamily.GenericSansSerif, fonty, FontStyle.Regular);
				pos = g.MeasureString(longest, font);
				labelwidth = pos.Width;
				totalWidth = columns*seite+labelwidth+1;
			}

			float posx = this.ClientRectangle.X;
			float posy = this.ClientRectangle.Y;
			int size = (int)seite-1;
			g.DrawString( m_null.Level, font, m_Brush, posx, posy );
			posx += labelwidth+1;
			for (int i = 0; i < m_null.MaxDots; i++)
			{
				g.DrawRectangle( m_Pen, (int)posx, (int)posy, size, size );
				// Each box shows the most severe type whose count exceeds its index: aggravated as
				// a filled circle, lethal as an X, bashing as one diagonal. With 1 aggravated, 2
				// lethal and 3 bashing over three boxes, they show circle, X and diagonal.
				if (m_null.AggavatedDots > i)
					g.FillEllipse( m_Brush, (int)(posx), (int)(posy), size, size );
				else if (m_null.LethalDots > i)
				{
					g.DrawLine( m_Pen, (int)(posx), (int)(posy), (int)(posx) + size, (int)(posy)+size );
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				}
				else if (m_null.BashDots > i)
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				posx += seite;
				// After every fifth box the row wraps under its first box, except after the last
				// box. So 7 boxes give lines of 5 and 2, and 5 boxes give one line.
				if ((i+1)%5 == 0 && i+1 != m_null.MaxDots)
				{
					posx = this.ClientRectangle.X+labelwidth+1;
					posy += seite;
				}
			}

			// Each row starts one cell below the last line of the row before, and the remaining
			// rows repeat the same drawing.
			posx = this.ClientRectangle.X;
			posy += seite;
			g.DrawString( m_eins.Level, font, m_Brush, posx, posy );
			posx += labelwidth+1;
			for (int i = 0; i < m_eins.MaxDots; i++)
			{
				g.DrawRectangle( m_Pen, (int)posx, (int)posy, size, size );
				if (m_eins.AggavatedDots > i)
					g.FillEllipse( m_Brush, (int)(posx), (int)(posy), size, size );
				else if (m_eins.LethalDots > i)
				{
					g.DrawLine( m_Pen, (int)(posx), (int)(posy), (int)(posx) + size, (int)(posy)+size );
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				}
				else if (m_eins.BashDots > i)
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				posx += seite;
				if ((i+1)%5 == 0 && i+1 != m_eins.MaxDots)
				{
					posx = this.ClientRectangle.X+labelwidth+1;
					posy += seite;
				}
			}

			posx = this.ClientRectangle.X;
			posy += seite;
			g.DrawString( m_zwei.Level, font, m_Brush, posx, posy );
			posx += labelwidth+1;
			for (int i = 0; i < m_zwei.MaxDots; i++)
			{
				g.DrawRectangle( m_Pen, (int)posx, (int)posy, size, size );
				if (m_zwei.AggavatedDots > i)
					g.FillEllipse( m_Brush, (int)(posx), (int)(posy), size, size );
				else if (m_zwei.LethalDots > i)
				{
					g.DrawLine( m_Pen, (int)(posx), (int)(posy), (int)(posx) + size, (int)(posy)+size );
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				}
				else if (m_zwei.BashDots > i)
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				posx += seite;
				if ((i+1)%5 == 0 && i+1 != m_zwei.MaxDots)	
				{
					posx = this.ClientRectangle.X+labelwidth+1;
					posy += seite;
				}
			}

			posx = this.ClientRectangle.X;
			posy += seite;
			g.DrawString( m_vier.Level, font, m_Brush, posx, posy );
			posx += labelwidth+1;
			for (int i = 0; i < m_vier.MaxDots; i++)
			{
				g.DrawRectangle( m_Pen, (int)posx, (int)posy, size, size );
				if (m_vier.AggavatedDots > i)
					g.FillEllipse( m_Brush, (int)(posx), (int)(posy), size, size );
				else if (m_vier.LethalDots > i)
				{
					g.DrawLine( m_Pen, (int)(posx), (int)(posy), (int)(posx) + size, (int)(posy)+size );
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				}
				else if (m_vier.BashDots > i)
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				posx += seite;
				if ((i+1)%5 == 0 && i+1 != m_vier.MaxDots)	
				{
					posx = this.ClientRectangle.X+labelwidth+1;
					posy += seite;
				}
			}

			posx = this.ClientRectangle.X;
			posy += seite;
			g.DrawString( m_inc.Level, font, m_Brush, posx, posy );
			posx += labelwidth+1;
			for (int i = 0; i < m_inc.MaxDots; i++)
			{
				g.DrawRectangle( m_Pen, (int)posx, (int)posy, size, size );
				if (m_inc.AggavatedDots > i)
					g.FillEllipse( m_Brush, (int)(posx), (int)(posy), size, size );
				else if (m_inc.LethalDots > i)
				{
					g.DrawLine( m_Pen, (int)(posx), (int)(posy), (int)(posx) + size, (int)(posy)+size );
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				}
				else if (m_inc.BashDots > i)
					g.DrawLine( m_Pen, (int)(posx), (int)(posy)+size, (int)(posx) + size, (int)(posy) );
				posx += seite;
				if ((i+1)%5 == 0 && i+1 != m_inc.MaxDots)	
				{
					posx = this.ClientRectangle.X+labelwidth+1;
					posy += seite;
				}
			}

			font.Dispose();
			g.Dispose();
			// Only the finished buffer reaches the screen, drawn at the control's top-left.
			e.Graphics.DrawImage(m_backBuffer, 0, 0);
		}


		/// <summary>
		/// Modifiziert das Lebensmessgeraet, verkürzt von aller moeglichen Schaden.
		/// </summary>
		public void setValues(HealthLevel eins, HealthLevel zwei, HealthLevel vier, HealthLevel inc )
		{
			// m_null is kept. The four other rows now refer to the given objects, and no repaint
			// is requested.
			m_eins = eins;
			m_zwei = zwei;
			m_vier = vier;
			m_inc = inc;
		}

		public void addInjury(int p)
		{
			// Each row's return value, while positive, goes to the next worse row, from -0 to Inc.
			// What Inc returns is not used.
			int r = m_null.addInjury(p);
			if (r > 0) 
			{
				r = m_eins.addInjury(r);
				if (r > 0)
				{
					r = m_zwei.addInjury(r);
					if (r > 0)
					{
						r = m_vier.addInjury(r);
						if (r > 0)
							m_inc.addInjury(r);
					}
				}
			}
		}

		public void removeInjury(int p)
		{
			// Healing runs the other way, from Inc back to -0, again passing on only a positive
			// remainder.
			int r = m_inc.removeInjury(p);
			if (r > 0) 
			{
				r = m_vier.removeInjury(r);
				if (r > 0)
				{
					r = m_zwei.removeInjury(r);
					if (r > 0)
					{
						r = m_eins.removeInjury(r);
						if (r > 0)
							r = m_null.removeInjury(r);
					}
				}
			}
		}


		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Benötigte Methode für die Designerunterstuetzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geaendert werden.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The buffer, brush and pen belong to the panel and are released with it.
				if (m_backBuffer != null) m_backBuffer.Dispose();
				m_Brush.Dispose();
				m_Pen.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
