/*
 * A picture box that animates an effect chosen by MotesSpent into an off-screen bitmap shown as
 * its Image. The setter starts a 50 ms timer whose ticks invalidate the control. OnPaint then
 * draws one frame of the effect for the current count into the buffer, and stops the timer once
 * the count is 0. The static random source created in the constructor is also used by Anima and
 * rndFloat.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ExaltedControls.Ambient;

namespace ExaltedControls
{
	public class AuraFeld : System.Windows.Forms.PictureBox
	{
		
		private Bitmap m_backBuffer;
		/// <summary>
		/// Replaced by every new AuraFeld, so all instances read whichever was created last.
		/// </summary>
		internal static System.Random m_rnd;	

		private int m_motesSpent;
		private Glitter[] m_glitter;
		private CasteMark m_marks;
		private Rectangle[] m_rects;
		/// <summary>
		/// Set on every MotesSpent change so that the next OnPaint clears the buffer once, removing
		/// what the previous effect left.
		/// </summary>
		private bool m_change;

		private MoteAura m_aura;
		private Bonfire m_bonfire;
		private Anima m_anima;

		private System.Windows.Forms.Timer AuraTimer;

		public int MotesSpent
		{
			get { return m_motesSpent; }
			set
			{
				// Negative counts are stored as 0. Only a positive count starts the timer, and
				// OnPaint stops it again.
				if (value < 0) value = 0;
				m_motesSpent = value;
				if (m_motesSpent > 0) AuraTimer.Enabled = true;
				m_change = true;
			}
		}

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		public AuraFeld()
		{
			m_rnd = new Random();
			m_glitter = new Glitter[200];
			m_marks = new CasteMark();
			m_aura = new MoteAura();
			m_bonfire = new Bonfire();
			m_anima = new Anima();
			m_change = true;
			InitializeComponent();
		}

		/// <summary>
		/// Inits the background buffer, ...
		/// </summary>
		public void init()
		{
			// The buffer takes the control's size at creation, and OnPaint calls init only while
			// no buffer exists.
			m_backBuffer = new Bitmap(this.Width,this.Height);
			Graphics g = Graphics.FromImage(m_backBuffer) ;
			g.Clear(Color.White);
			g.Dispose();
			this.Image = m_backBuffer;
			
			if (m_glitter[0] == null)
			{
				for (int i = 0; i<m_glitter.Length; i++)
				{
					m_glitter[i] = new Glitter(this.Width, this.Height);
				}
			}
			// Five mark rectangles, each seven eighths of a third of the shorter side, are offset
			// from the centred position by pairs of length about 1 times seite, so they lie on a
			// circle. Each index is also the caste passed to CasteMark. For 300x240: seite 80,
			// rectw 70, cen (115,85), rectangle 0 at (162,20).
			int seite = Math.Min(this.Height,this.Width)/3;
			int rectw = seite*7/8;
			Rectangle rec = new Rectangle(0,0,rectw,rectw);
			Point cen = new Point(this.Width/2-rectw/2,this.Height/2-rectw/2);
			m_rects = new Rectangle[5]; 
			rec.X = (int)(0.588*seite+cen.X);
			rec.Y = (int)(-0.809*seite+cen.Y);
			m_rects[0] = rec;
			rec.X = cen.X;
			rec.Y = seite+cen.Y;
			m_rects[1] = rec;
			rec.X = (int)(-0.951*seite+cen.X);
			rec.Y = (int)(0.309*seite+cen.Y);
			m_rects[2] = rec;
			rec.X = (int)(-0.588*seite+cen.X);
			rec.Y = (int)(-0.809*seite+cen.Y);
			m_rects[3] = rec;
			rec.X = (int)(0.951*seite+cen.X);
			rec.Y = (int)(0.309*seite+cen.Y);
			m_rects[4] = rec;
		}

		/**
		 * Entscheidet, welche Motes gebraucht werden und ruft entsprechende
		 * Methode auf.
		 **/
		protected override void OnPaint(PaintEventArgs e)
		{

			if (m_backBuffer == null) init();

			// The timer stops here, but this last paint still blanks the buffer.
			if (m_motesSpent == 0) AuraTimer.Enabled = false;
			
			Graphics g = Graphics.FromImage(m_backBuffer);
			try
			{
				if (m_change)
				{
					g.Clear(Color.White);
					m_change = false;
				}

				// Tiers are: 0 blank, 1 to 3 glitter, 4 to 7 caste marks, 8 to 10 aura, 11 to 15
				// bonfire, 16 and more anima.
				if (m_motesSpent == 0) 
					g.Clear(Color.White);
				else if (m_motesSpent < 4)
					paintGlitter(m_backBuffer);
				else if (m_motesSpent < 8) paintShine(g, m_backBuffer);
				else if (m_motesSpent < 11) paintAura(g, m_backBuffer);
				else if (m_motesSpent < 16) paintBonfire(g, m_backBuffer);
				else paintAnima(g, m_backBuffer);
			}
			finally 
			{
				if (g != null) g.Dispose();
			}

			// The base picture box paints the buffer, because the buffer is this control's Image.
			base.OnPaint (e);
		
			return;
		}

		/**
		 * Animiert die spirituelle Machtenergie
		 **/
		private void paintAnima(Graphics g, Bitmap img)
		{
			m_anima.paint(g, img);
		}
		
		/**
		 * Animiert die psychische Machtenergie
		 **/
		private void paintBonfire(Graphics g, Bitmap img)
		{
			m_bonfire.step();
			m_bonfire.paint(g, img);
		}

		/**
		 * Zeichnet einen glöhenden Aura.
		 **/
		private void paintAura(Graphics g, Bitmap img)
		{
			m_aura.paint(g, img);
		}

		/**
		 * Zeichnet die Castemarke in alle fünf Rechtecke. Hintergrund sollte
		 * also schon weiß gefüllt sein.
		 **/
		private void paintShine(Graphics g, Bitmap img)
		{
			for (int i = 0; i<m_rects.Length; i++)
			{
				m_marks.paint(g, m_rects[i], i);
			}
		}

		/**
		 * Zeichnet golden glitzernde Pixel im Control.
		 * 
		 * Wird vom Exalt benútigt, um zu zeigen, dass er Essenz ausgegeben hat.
		 **/
		private void paintGlitter(Bitmap img)
		{
			// The buffer is not cleared here, so each frame adds to the earlier ones.
			foreach (Glitter g in m_glitter)
			{
				g.step();
				img.SetPixel(g.X, g.Y, g.Farbe);
			}
		}

		#region Komponenten-Designer-generierter Code

		private void AuraTimer_Tick(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}
		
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
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AuraTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// AuraTimer
			// 
			this.AuraTimer.Interval = 50;
			this.AuraTimer.Tick += new System.EventHandler(this.AuraTimer_Tick);

			// 
			// AuraFeld
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ResumeLayout(false);
		}
		#endregion
		internal static float rndFloat(float from, float to)
		{
			// Returns a uniform value from from up to, but not including, to.
			return (float) (m_rnd.NextDouble()*(to-from))+from;
		}
	}
}
