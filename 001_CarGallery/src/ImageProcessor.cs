/*
 * Image helpers: one scales a picture read from a stream and writes it to a file, the other hashes
 * a file's contents. Resize treats a requested width of 200 as a thumbnail request and recomputes
 * both sides so that the longer side becomes 200 and the aspect ratio is kept. Any other width is
 * used, with the given height, exactly as passed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography;

namespace CarGallery
{
    public static class ImageProcessor
    {
        public static void Resize(Stream fromStream, int newWidth, int newHeight, string saveFilePathAndName)
        {
            Image fromImage = Image.FromStream(fromStream);
            // resize height and width if the size is the target size
            if (newWidth == 200)
            {
                if (fromImage.Width > fromImage.Height)
                {
                    // Integer arithmetic truncates: an 800x600 image gives 600*200/800 = 150, so
                    // the result is 200x150.
                    newHeight = fromImage.Height * 200 / fromImage.Width;
                    newWidth = 200;
                }
                else if (fromImage.Width < fromImage.Height)
                {
                    newWidth = fromImage.Width * 200 / fromImage.Height;
                    newHeight = 200;
                }
                else
                {
                    newHeight = 200;
                    newWidth = 200;
                }
            }

            Bitmap toBitmap = new Bitmap(newWidth, newHeight);

            Graphics imageGraph = Graphics.FromImage(toBitmap);
            imageGraph.CompositingQuality = CompositingQuality.HighQuality;
            imageGraph.SmoothingMode = SmoothingMode.HighQuality;
            imageGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;

            Rectangle rectDestination = new Rectangle(0, 0, newWidth, newHeight);
            imageGraph.DrawImage(fromImage, rectDestination);

            // The file is written in the source image's format, whatever extension the caller put
            // in the path.
            toBitmap.Save(saveFilePathAndName, fromImage.RawFormat);

            //clean up
            imageGraph.Dispose();
            toBitmap.Dispose();
            fromImage.Dispose();
        }


        public static string getFileHash(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                SHA256Managed sha = new SHA256Managed();
                byte[] hash = sha.ComputeHash(stream);
                // BitConverter gives dash-separated byte pairs; removing the dashes leaves 64
                // uppercase hex characters for the 32-byte SHA-256 digest.
                return BitConverter.ToString(hash).Replace("-", String.Empty);
            }
        }
    }
}
