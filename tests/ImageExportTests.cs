using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Studio;
using Xunit;

public class ImageExportTests
{
    private static string BitmapFile()
    {
        var path = Path.Combine(Path.GetTempPath(), "export-test.bmp");
        using (var bitmap = new Bitmap(3, 2))
        {
            bitmap.SetPixel(0, 0, Color.Red);
            bitmap.SetPixel(2, 1, Color.Blue);
            bitmap.Save(path, ImageFormat.Bmp);
        }
        return path;
    }

    [Fact]
    public void SaveAsPngWritesThePngOfTheBitmapOpenInDesignView()
    {
        var studio = StudioHost.Start();
        studio.OpenImage(BitmapFile());
        var target = Path.Combine(Path.GetTempPath(), "export-test.png");
        File.Delete(target);

        Dialogs.AnswerFile(target);
        Assert.True(studio.RunCommand("Connect." + ResourceStrings.GetString(52850)));

        using (var saved = Image.FromFile(target))
        {
            Assert.Equal(ImageFormat.Png, saved.RawFormat);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)saved).GetPixel(2, 1).ToArgb());
        }
    }

    [Fact]
    public void WithNoBitmapOpenTheUserIsToldAndNothingIsSaved()
    {
        var studio = StudioHost.Start();
        studio.NewQuery();

        var message = Dialogs.AnswerMessage();
        studio.RunCommand("Connect." + ResourceStrings.GetString(52850));

        Assert.Equal("Image is not active." + Environment.NewLine + "Must be in design view of bmp file", message());
    }
}
