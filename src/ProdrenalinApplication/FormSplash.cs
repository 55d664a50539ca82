using System.Drawing;
using System.Windows.Forms;

namespace ProdrenalinApplication
{
  /// <summary>
  /// The window shown while the program starts; Program.Main disposes it on the first idle after
  /// the main window is up. Variant 1 is the forensic build, 0 the standard one: each shows the
  /// picture its build uses for the viewer's deco.
  /// </summary>
  public class FormSplash : Form
  {
    public FormSplash(int variant)
    {
      PictureBox picture = new PictureBox();
      Label title = new Label();
      SuspendLayout();
      picture.Image = variant == 1 ? Properties.Resources.MelveLiaEnabled : Properties.Resources.AppEnabled;
      picture.SizeMode = PictureBoxSizeMode.CenterImage;
      picture.Dock = DockStyle.Fill;
      // The splash is up before the main window's forensic branch renames the product, so the
      // forensic variant shows that name itself.
      title.Text = variant == 1 ? "Fabrikam Forensic" : melveLia.MedullaClr.MediaClr.Krypton.FormAbout.AssemblyProduct;
      title.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
      title.TextAlign = ContentAlignment.MiddleCenter;
      title.Dock = DockStyle.Bottom;
      title.Height = 40;
      Controls.Add(picture);
      Controls.Add(title);
      ClientSize = new Size(360, 200);
      FormBorderStyle = FormBorderStyle.None;
      StartPosition = FormStartPosition.CenterScreen;
      ShowInTaskbar = false;
      BackColor = Color.White;
      Name = "FormSplash";
      ResumeLayout(false);
    }
  }
}
