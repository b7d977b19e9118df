/*
 * Checks that ImageProcessor scales images into a 200x200 box and hashes files as uppercase
 * SHA-256 hex.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace CarGallery.Tests
{
    public class ImageProcessorTests
    {
        [Theory]
        [InlineData(800, 600, 200, 150)]
        [InlineData(600, 800, 150, 200)]
        [InlineData(500, 500, 200, 200)]
        public void ThumbnailKeepsTheAspectRatioWithin200(int width, int height, int thumbWidth, int thumbHeight)
        {
            string file = Path.GetTempFileName();
            // The scale is set by the longer side: 800x600 times 0.25 gives 200x150, 600x800 gives
            // 150x200, and 500x500 gives 200x200.
            ImageProcessor.Resize(new MemoryStream(AdminPostsTests.Jpeg(width, height)), 200, 200, file);
            using (var thumb = new Bitmap(file))
            {
                Assert.Equal(new Size(thumbWidth, thumbHeight), thumb.Size);
            }
            File.Delete(file);
        }

        [Fact]
        public void FileHashIsUppercaseSha256()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            // File.WriteAllText writes UTF-8 without a byte order mark, so the file holds exactly
            // the three bytes of "abc". The expected string is the standard SHA-256 of "abc".
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", ImageProcessor.getFileHash(file));
            File.Delete(file);
        }
    }
}
