using System.Drawing;
using System.Windows.Forms;
using Brivitro.TestSupport;
using CustomMessageBox;
using Xunit;

namespace Brivitro.Tests
{
    /// <summary>
    /// The programs' message box draws the whole of a message's text; only &lt;b&gt; and &lt;/b&gt; are markup.
    /// </summary>
    public class MessageBoxTests
    {
        /// <summary>Shows the message and counts the dark pixels its text is drawn with.</summary>
        private static int Ink(string text)
        {
            int ink = 0;
            Ui.AnswerMessages(() => CustomMessageBoxForm.Show(text, "Test"), look: box =>
            {
                Label label = Ui.Find<Label>(box, "messageLabel");
                using (Bitmap bitmap = new Bitmap(label.Width, label.Height))
                {
                    label.DrawToBitmap(bitmap, new Rectangle(Point.Empty, label.Size));
                    for (int x = 0; x < bitmap.Width; x++)
                        for (int y = 0; y < bitmap.Height; y++)
                            if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                                ink++;
                }
            });
            return ink;
        }

        [Fact]
        public void AngleBracketsAndUnderscoresAreDrawnAndBoldMarkupIsNot()
        {
            Assert.True(Ink("<x>") > 0);
            Assert.True(Ink("_") > 0);
            Assert.Equal(0, Ink("<b></b>"));
        }
    }
}
