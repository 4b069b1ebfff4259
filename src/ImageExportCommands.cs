/*
 * Turns the active bitmap into a PNG or JPEG image and either copies it to the clipboard or saves
 * it to a file. CreateMenus puts two buttons under each of two menu-bar popups and wires each
 * button to a handler. Each handler only picks the two flags for SaveImage. SaveImage gets the
 * converted image, then either puts it on the clipboard or asks SaveFile for a path and writes the
 * file.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

[ComVisible(false)]
public partial class ImageExportCommands : PackageBase
{
    internal void CreateMenus()
    {
        // Menus are built only when the host has a Tools menu; otherwise no popup or command is
        // added.
        if (this.Host.Menus.ToolsMenu == null)
        {
            return;
        }

        // The JPEG popup goes after the existing menu-bar entries at one past the current control
        // count, so with 7 controls it lands at position 8.
        CommandBarPopup jpegPopup = this.Host.Menus.Builder.AddPopup(
            this.Host.Menus.MenuBar,
            ResourceStrings.GetString(52523),
            this.Host.Menus.MenuBar.Controls.Count + 1,
            true);

        CommandControl clipToJpeg = this.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            ResourceStrings.GetString(52738),
            ResourceStrings.GetString(52786),
            ResourceStrings.GetString(52776),
            0,
            "",
            vsCommandStyle.vsCommandStyleText);
        clipToJpeg.AddClickHandler(new CommandControl.ClickHandler(this.ClipToJpeg));
        clipToJpeg.AddToCommandBar(jpegPopup.CommandBar);

        CommandControl saveAsJpeg = this.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            ResourceStrings.GetString(52699),
            ResourceStrings.GetString(52685),
            ResourceStrings.GetString(52710),
            0,
            "",
            vsCommandStyle.vsCommandStyleText);
        saveAsJpeg.AddClickHandler(new CommandControl.ClickHandler(this.SaveAsJpeg));
        saveAsJpeg.AddToCommandBar(jpegPopup.CommandBar);

        // The PNG commands go under a popup got through GetPopup, not one added with AddPopup as
        // for JPEG.
        CommandBarPopup pngPopup = this.Host.Menus.Builder.GetPopup(
            this.Host.Menus.MenuBar,
            ResourceStrings.GetString(52655));

        CommandControl clipToPng = this.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            ResourceStrings.GetString(52547),
            ResourceStrings.GetString(52607),
            ResourceStrings.GetString(52626),
            0,
            "",
            vsCommandStyle.vsCommandStyleText);
        clipToPng.AddClickHandler(new CommandControl.ClickHandler(this.ClipToPng));
        clipToPng.AddToCommandBar(pngPopup.CommandBar);

        CommandControl saveAsPng = this.Host.Menus.Builder.AddStyledCommand(
            vsCommandControlType.vsCommandControlTypeButton,
            ResourceStrings.GetString(52850),
            ResourceStrings.GetString(52832),
            ResourceStrings.GetString(52890),
            0,
            "",
            vsCommandStyle.vsCommandStyleText);
        saveAsPng.AddClickHandler(new CommandControl.ClickHandler(this.SaveAsPng));
        saveAsPng.AddToCommandBar(pngPopup.CommandBar);
    }

    /// <summary>
    /// The handlers pass these flag pairs: SaveAsPng (true, false), ClipToPng (true, true),
    /// SaveAsJpeg (false, false) and ClipToJpeg (false, true).
    /// </summary>
    private bool SaveAsPng()
    {
        this.SaveImage(true, false);
        return true;
    }

    private bool ClipToPng()
    {
        this.SaveImage(true, true);
        return true;
    }

    private bool SaveAsJpeg()
    {
        this.SaveImage(false, false);
        return true;
    }

    private bool ClipToJpeg()
    {
        this.SaveImage(false, true);
        return true;
    }

    private void SaveImage(bool asPng, bool toClipboard)
    {
        var image = this.ConvertBmpToImageFormat(asPng);
        // A null image is reported as no bitmap open in design view, and nothing is copied or
        // saved.
        if (image == null)
        {
            MessageBox.Show("Image is not active." + Environment.NewLine + "Must be in design view of bmp file");
            return;
        }

        // The clipboard path returns before any dialog, so the Clip commands never write a file.
        if (toClipboard)
        {
            Clipboard.SetImage(image);
            return;
        }

        var filename = this.SaveFile(asPng);
        // An empty name means the dialog did not return OK, so the image is dropped without a
        // message.
        if (filename == "")
        {
            return;
        }

        // The same asPng flag chose the dialog filter, so the file extension and the encoding
        // match.
        image.Save(filename, asPng ? ImageFormat.Png : ImageFormat.Jpeg);
    }

    private string SaveFile(bool asPng)
    {
        // The empty string is the cancel signal that SaveImage checks for.
        var filename = "";
        using (var dialog = new SaveFileDialog
        {
            Title = "Save",
            OverwritePrompt = true,
            RestoreDirectory = false,
            Filter = asPng ? "Png (*.png)|*.png" : "Jpeg (*.jpeg)|*.jpeg"
        })
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filename = dialog.FileName;
            }
        }

        return filename;
    }
}
