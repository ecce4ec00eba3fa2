using System.Drawing;
using System.IO;
using AutoMate.Plugins.ActiveDirectory.UI.Actions;
using Xunit;

namespace AutoMate.Plugins.ActiveDirectory.UI.Tests
{
    public class ActionPresentationTests
    {
        [Fact]
        public void IconsAreCutToEachSizeAndTheComboHoldsThemAll()
        {
            var presentation = new ActiveDirectoryPresentation();

            Assert.Equal(new Size(16, 16), presentation.ActionIcon16.Size);
            Assert.Equal(new Size(32, 32), presentation.ActionIcon32.Size);
            Assert.Equal(new Size(48, 48), presentation.ActionIcon48.Size);
            Assert.Equal(new Size(64, 64), presentation.ActionIcon64.Size);
            Assert.Equal(string.Empty, presentation.VectorDrawingBrush);

            using (var saved = new MemoryStream())
            {
                // The ICO header is three little-endian 16-bit words, so byte 4 is the low byte of
                // the image count: 4 images, for 16, 32, 48 and 64.
                presentation.ActionIconCombo.Save(saved);
                // ICONDIR: reserved, type, then the number of images.
                Assert.Equal(4, saved.GetBuffer()[4]);
            }
        }
    }
}
