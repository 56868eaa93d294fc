/*
 * Paints ten nested ellipses over the image, from white on the outside to a deepening yellow
 * inside.
 */
using System.Drawing;

namespace ExaltedControls.Ambient
{
    class MoteAura
    {
        public void paint(Graphics g , Bitmap img)
        {
            int dx = img.Width / 20;
            int dy = img.Height / 20;
            int ny = 255;
            Color c = Color.FromArgb(ny, ny, ny);
            Rectangle rc = new Rectangle(0, 0, img.Width, img.Height);
            SolidBrush brsh = new SolidBrush(c);
            // Blue drops by 22 per ring, from 255 to 57, and each ring loses a twentieth of the
            // size on each side, so the innermost is a tenth of the image across.
            for (int i = 0; i < 10; i++, ny -= 22)
            {
                c = Color.FromArgb(255, 255, ny);
                brsh.Color = c;
                g.FillEllipse(brsh, rc);
                rc.X += dx;
                rc.Width -= 2 * dx;
                rc.Y += dy;
                rc.Height -= 2 * dy;
            }
            brsh.Dispose();
        }

    }
}
