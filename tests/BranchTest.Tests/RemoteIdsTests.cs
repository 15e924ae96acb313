/*
 * Checks RemoteIds: reading text from a picture, pulling TeamViewer and AnyDesk IDs out of text,
 * normalising an ID and formatting it for display. The two screenshot tests draw text on a white
 * bitmap and feed the read text to Extract.
 */
using System.Drawing;
using System.Threading.Tasks;
using BranchTest;
using Xunit;

namespace BranchTest.Tests
{
    public class RemoteIdsTests
    {
        [Fact]
        public async Task ReadsIdFromScreenshot()
        {
            using (var bmp = new Bitmap(700, 120))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 28))
            {
                g.Clear(Color.White);
                // The ID is drawn with spaces, and Extract returns it as digits only.
                g.DrawString("TeamViewer ID: 1 234 567 890", font, Brushes.Black, 10, 35);
                string text = await RemoteIds.ReadTextAsync(bmp);
                Assert.Equal(new[] { "1234567890" }, RemoteIds.Extract(text));
            }
        }

        [Fact]
        public async Task PictureWithoutIdGivesNone()
        {
            using (var bmp = new Bitmap(400, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 28))
            {
                g.Clear(Color.White);
                g.DrawString("Hello there", font, Brushes.Black, 10, 25);
                Assert.Empty(RemoteIds.Extract(await RemoteIds.ReadTextAsync(bmp)));
            }
        }

        [Theory]
        [InlineData("ID 1 234 567 890", "1234567890")]
        [InlineData("AnyDesk: 123\u00A0456\u00A0789", "123456789")]
        [InlineData("id 123-456-789 and 1.234.567.890", "123456789|1234567890")]
        [InlineData("12345678 then office-pc@ad then 123 456 789", "123456789|office-pc@ad|12345678")]
        [InlineData("Front.Desk@AD, 987654321", "987654321|front.desk@ad")]
        [InlineData("1234567 and 1234567890123 only", "")]
        [InlineData("123456789\n123 456 789\nx@ad x@AD", "123456789|x@ad")]
        [InlineData("123456789012 and 12345678901", "123456789012|12345678901")]
        [InlineData("", "")]
        public void ExtractFindsIdsInOrder(string text, string expected)
        {
            // Results are joined with "|", so an empty expected string means no ID was found.
            Assert.Equal(expected, string.Join("|", RemoteIds.Extract(text)));
        }

        [Theory]
        [InlineData(" 1 234-567.890 ", "1234567890")]
        [InlineData(" Office PC@AD ", "officepc@ad")]
        [InlineData("   ", "")]
        [InlineData(null, "")]
        public void NormalizeKeepsDigitsOrLowerAlias(string id, string expected)
        {
            // Separators and spaces are dropped, aliases are lowercased, and whitespace or null
            // gives an empty string.
            Assert.Equal(expected, RemoteIds.Normalize(id));
        }

        [Theory]
        [InlineData("1234567890", "1 234 567 890")]
        [InlineData("123456789", "123 456 789")]
        [InlineData("12 345 678", "12 345 678")]
        [InlineData("Desk@AD", "desk@ad")]
        [InlineData("", "")]
        public void PrettyGroupsDigitsByThreeFromRight(string id, string expected)
        {
            // Digits are grouped in threes from the right, so eight digits give "12 345 678".
            // Aliases only get lowercased.
            Assert.Equal(expected, RemoteIds.Pretty(id));
        }
    }
}
