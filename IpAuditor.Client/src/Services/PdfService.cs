/*
 * Draws a title and text lines on a single PDF page with PdfSharpCore, then saves the file to the
 * given path.
 */
using System.Collections.Generic;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace IpAuditor.Client.Services
{
    public interface IPdfService
    {
        /// <summary>
        /// Writes a one-page PDF with the title and the lines below it.
        /// </summary>
        void Write(string path, string title, IEnumerable<string> lines);
    }

    public class PdfService : IPdfService
    {
        public void Write(string path, string title, IEnumerable<string> lines)
        {
            using var document = new PdfDocument();
            var page = document.AddPage();
            using (var graphics = XGraphics.FromPdfPage(page))
            {
                // The title's baseline is at 50, and each line moves it down 22 points first, so
                // the first line sits at 72 and the third at 116. Nothing wraps, and no second
                // page is added however many lines come.
                var y = 50.0;
                graphics.DrawString(title, new XFont("Arial", 16, XFontStyle.Bold), XBrushes.Black, 40, y);
                var font = new XFont("Arial", 11);
                foreach (var line in lines)
                    graphics.DrawString(line, font, XBrushes.Black, 40, y += 22);
            }
            document.Save(path);
        }
    }
}
