using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public partial class ImageExportCommands
{
    /// <summary>
    /// The bitmap of the image open in design view in the active window, converted to PNG or JPEG;
    /// null when the active window shows no image.
    /// </summary>
    private Image ConvertBmpToImageFormat(bool asPng)
    {
        Image bitmap = this.Host.Dte.ActiveWindow?.Object as Image;
        if (bitmap == null)
            return null;

        MemoryStream stream = new MemoryStream();
        bitmap.Save(stream, asPng ? ImageFormat.Png : ImageFormat.Jpeg);
        return Image.FromStream(stream);
    }
}
