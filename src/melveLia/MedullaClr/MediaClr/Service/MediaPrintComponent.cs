using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Prints the frame at the current media time on one page, with a head line that names the
  /// clip, the time code and the frame size. A PrintPage handler draws the page through
  /// PrintingEventArgs.Printing; without one the frame is taken from MediaProperty's media.
  /// </summary>
  [DefaultEvent("PrintPage")]
  [Description("Media-Print")]
  [ToolboxItem(true)]
  public class MediaPrintComponent : Component, ISupportInitialize
  {
    /// <summary>
    /// Draws into the page being printed: the image fitted into the margins below a head line.
    /// </summary>
    public class MediaPrinting
    {
      internal MediaPrinting(Graphics graphics, Rectangle marginBounds, string mediaMetaText)
      {
        this.Graphics = graphics;
        this.MarginBounds = marginBounds;
        this.MediaMetaText = mediaMetaText;
      }

      Graphics Graphics { get; set; }

      Rectangle MarginBounds { get; set; }

      /// <summary>
      /// "clip file name  time code  width x height".
      /// </summary>
      public string MediaMetaText { get; private set; }

      public void PrintBackgroundImage(Image image)
      {
        if (image == null)
          return;
        this.Graphics.DrawImage(image, ImageBounds(image));
      }

      /// <summary>
      /// The text goes into the head line, above the place PrintBackgroundImage gives the image.
      /// </summary>
      public void PrintBackgroundImageHeadText(string text, Image image)
      {
        if (string.IsNullOrEmpty(text))
          return;
        Rectangle imageBounds = (image == null) ? this.MarginBounds : ImageBounds(image);
        using (Font font = new Font(FontFamily.GenericSansSerif, HeadFontSize))
        {
          RectangleF head = new RectangleF(imageBounds.Left, this.MarginBounds.Top, Math.Max(imageBounds.Width, 1), HeadHeight);
          using (StringFormat format = new StringFormat())
          {
            format.Trimming = StringTrimming.EllipsisPath;
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.LineAlignment = StringAlignment.Far;
            this.Graphics.DrawString(text, font, Brushes.Black, head, format);
          }
        }
      }

      /// <summary>
      /// The image keeps its aspect ratio, fills the width or the height left below the head line,
      /// and stands centred left to right, at the top.
      /// </summary>
      Rectangle ImageBounds(Image image)
      {
        Rectangle area = new Rectangle(this.MarginBounds.Left, this.MarginBounds.Top + HeadHeight + HeadGap,
          this.MarginBounds.Width, Math.Max(1, this.MarginBounds.Height - HeadHeight - HeadGap));
        double scale = Math.Min((double)area.Width / image.Width, (double)area.Height / image.Height);
        int w = Math.Max(1, (int)Math.Round(image.Width * scale));
        int h = Math.Max(1, (int)Math.Round(image.Height * scale));
        return new Rectangle(area.Left + (area.Width - w) / 2, area.Top, w, h);
      }

      const float HeadFontSize = 9f;
      const int HeadHeight = 20;
      const int HeadGap = 6;
    }

    public class PrintingEventArgs : EventArgs
    {
      public PrintingEventArgs(MediaPrinting printing)
      {
        this.Printing = printing;
      }

      public MediaPrinting Printing { get; private set; }
    }

    public MediaPrintComponent()
    {
      InitializeComponent();
    }

    public MediaPrintComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.document = new PrintDocument();
      this.document.PrintPage += new PrintPageEventHandler(document_PrintPage);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        PrintPage = null;
        this.document.Dispose();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public event EventHandler<PrintingEventArgs> PrintPage;

    public virtual void OnPrintPage(PrintingEventArgs e)
    {
      if (this.PrintPage != null)
        this.PrintPage(this, e);
    }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaBinComponent MediaBin { get; set; }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    /// <summary>
    /// True when there is a frame to print.
    /// </summary>
    private bool CanPrint
    {
      get
      {
        return this.MediaProperty != null && this.MediaProperty.Media != null;
      }
    }

    public void ShowPrintDialog()
    {
      if (!CanPrint)
        return;
      // The print and preview dialogs leave their print controller on the document: each run
      // starts from the plain one.
      this.document.PrintController = new StandardPrintController();
      using (PrintDialog dlg = new PrintDialog())
      {
        dlg.Document = this.document;
        dlg.UseEXDialog = true;
        if (dlg.ShowDialog() == DialogResult.OK)
          this.document.Print();
      }
    }

    public void ShowPreviewDialog()
    {
      if (!CanPrint)
        return;
      if (!this.document.PrinterSettings.IsValid)
      {
        ShowPagePreview();
        return;
      }
      this.document.PrintController = new StandardPrintController();
      using (PrintPreviewDialog dlg = new PrintPreviewDialog())
      {
        dlg.Document = this.document;
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// Without an installed printer the preview dialog has no page to ask for and shows none: the
    /// page is drawn here instead, on an A4 sheet with one-inch margins (in hundredths of an inch,
    /// as a printer's page), and shown in a window of its own; Escape closes it.
    /// </summary>
    private void ShowPagePreview()
    {
      using (Bitmap page = DrawPage(new Rectangle(0, 0, 827, 1169), new Rectangle(100, 100, 627, 969)))
      using (Form form = new Form())
      {
        PictureBox box = new PictureBox();
        box.Dock = DockStyle.Fill;
        box.SizeMode = PictureBoxSizeMode.Zoom;
        box.BackColor = SystemColors.AppWorkspace;
        box.Image = page;
        form.Controls.Add(box);
        form.Text = this.document.DocumentName;
        form.ClientSize = new Size(480, 680);
        form.StartPosition = FormStartPosition.CenterScreen;
        form.ShowInTaskbar = false;
        form.KeyPreview = true;
        form.KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) form.Close(); };
        form.ShowDialog();
      }
    }

    /// <summary>
    /// The page as the document prints it, drawn on a white sheet of the page's size.
    /// </summary>
    internal Bitmap DrawPage(Rectangle pageBounds, Rectangle marginBounds)
    {
      Bitmap page = new Bitmap(pageBounds.Width, pageBounds.Height);
      using (Graphics g = Graphics.FromImage(page))
      {
        g.Clear(Color.White);
        document_PrintPage(this.document, new PrintPageEventArgs(g, marginBounds, pageBounds, null));
      }
      return page;
    }

    /// <summary>
    /// The name of the caret clip (or of the open media), the time code of the current frame and
    /// the frame size.
    /// </summary>
    private string MediaMetaText
    {
      get
      {
        MediaPropertyComponent prop = this.MediaProperty;
        string name = "";
        if (this.MediaBin != null && this.MediaBin.CaretClip != null)
          name = Path.GetFileName(this.MediaBin.CaretClip.FileName);
        else if (prop != null && prop.Media != null)
          name = Path.GetFileName(prop.Media.Path);
        if (prop == null || prop.VideoStreamInf == null)
          return name;
        Size size = prop.VideoStreamInf.Size;
        return string.Format("{0}  {1}  {2}x{3}", name, MedullaMedia.SmpteTimeCodeTextFrom(prop.RelativeMediaTimeCode), size.Width, size.Height);
      }
    }

    private void document_PrintPage(object sender, PrintPageEventArgs e)
    {
      MediaPrinting printing = new MediaPrinting(e.Graphics, e.MarginBounds, this.MediaMetaText);
      if (this.PrintPage != null)
      {
        OnPrintPage(new PrintingEventArgs(printing));
      }
      else
      {
        using (Bitmap frame = CurrentFrame())
        {
          printing.PrintBackgroundImage(frame);
          printing.PrintBackgroundImageHeadText(printing.MediaMetaText, frame);
        }
      }
      e.HasMorePages = false;
    }

    /// <summary>
    /// The frame at the current media time, decoded from MediaProperty's media; null without one.
    /// </summary>
    private Bitmap CurrentFrame()
    {
      MediaPropertyComponent prop = this.MediaProperty;
      if (prop == null || prop.Media == null)
        return null;
      ISuperVidFrame frame = prop.Media.GetVideoFrame(prop.MediaTimeCode, MediaParam.MediaFormat_BGRA_UNIT8);
      if (frame == null)
        return null;
      try
      {
        return frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None);
      }
      finally
      {
        frame.Close();
      }
    }

    private IContainer components;
    private PrintDocument document;
  }
}
