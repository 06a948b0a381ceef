/*
 * Paints header art straight onto the Graphics of a Paint event: DrawMainLogo puts the logo in a
 * 246×120 box, whitens the rest of that 120-pixel strip and writes CurrentUser.UZ.Name and the
 * user's FIO and post beside it, while DrawAboutLogo draws the about image with a two-line title.
 */
using System.Drawing;
using System.Windows.Forms;
using RenlaRix.Properties;
using RenlaRix.Users;

namespace RenlaRix.Drawing
{
    public static class SystemDrawing
    {
        public static void DrawMainLogo(PaintEventArgs e, User CurrentUser)
        {
            Form mainForm = Application.OpenForms["Main"];
            e.Graphics.DrawImage(Resources.logo, new Rectangle(0, 0, 246, 120));
            // The white fill runs from x 246 to the main form's client width, e.g. a width of 800
            // gives a 554-pixel strip.
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(246, 0, mainForm.ClientSize.Width - 246, 120));
            using (Font font = new Font("Tahoma", 15F))
                e.Graphics.DrawString(CurrentUser.UZ.Name, font, Brushes.Black, 262F, 60F);
            using (Font font = new Font("Tahoma", 13F))
                e.Graphics.DrawString(CurrentUser.FIO + ", " + CurrentUser.Post, font, Brushes.Black, 262F, 90F);
        }

        public static void DrawAboutLogo(PaintEventArgs e)
        {
            e.Graphics.DrawImage(Resources.about, new Rectangle(0, 0, 360, 240));
            using (Font font = new Font("Tahoma", 16F))
                e.Graphics.DrawString("Федеральный регистр\nмедицинских работников", font, Brushes.Black, 12F, 36F);
        }
    }
}
