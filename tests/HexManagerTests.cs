/*
 * Checks HexManager's Intel HEX line counting, its CRC, its boot packet framing and the flash
 * image start, length and CRC request. Each case writes a small HEX text to a temp file and uses a
 * new HexManager. The expected bytes show the framing that MakePacket applies to every command
 * packet.
 */
using System.IO;
using System.Text;
using Xunit;

namespace sollavex.Tests
{
    public class HexManagerTests
    {
        /// <summary>
        /// Writes the text to a new temp file and returns its path, for LoadHexFile or VerifyFlash
        /// to read.
        /// </summary>
        private static string WriteFile(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoadHexFileCountsLinesWithOrWithoutTheLastNewline()
        {
            var hex = new HexManager();
            // Three records ending in CRLF count as three lines. The second case has no final
            // newline and still counts both lines.
            hex.LoadHexFile(WriteFile(":020000041D00DD\r\n:0400000001020304F2\r\n:00000001FF\r\n"));
            Assert.Equal(3, hex.HexTotalLines);

            hex = new HexManager();
            hex.LoadHexFile(WriteFile(":020000041D00DD\n:00000001FF"));
            Assert.Equal(2, hex.HexTotalLines);
        }

        [Fact]
        public void CrcIsTheCcittCrcOfTheGivenLength()
        {
            var data = Encoding.ASCII.GetBytes("123456789");
            // "123456789" is the customary CRC check input. A length of 0 returns 0, so the CRC
            // starts from zero.
            Assert.Equal(0x31C3, HexManager.CalculateCrc(data, (uint)data.Length));
            Assert.Equal(0, HexManager.CalculateCrc(data, 0));
        }

        [Fact]
        public void PacketsEscapeTheMarkerBytes()
        {
            // The framing shown here is 00 01 at the start and 04 at the end, with each 01, 04 or
            // 10 in the payload preceded by 10. So 04 01 20 10 becomes 10 04 10 01 20 10 10.
            Assert.Equal(new byte[] { 0x00, 0x01, 0x10, 0x04, 0x10, 0x01, 0x20, 0x10, 0x10, 0x04 },
                HexManager.MakePacket(new byte[] { 0x04, 0x01, 0x20, 0x10 }));
            // The boot version command: command 1 and its CRC 0x1021, low byte first.
            Assert.Equal(new byte[] { 0x00, 0x01, 0x10, 0x01, 0x21, 0x10, 0x10, 0x04 }, new HexManager().SendBootVersion());
        }

        [Fact]
        public void FlashImageCrcComesFromTheRecordsAtTheExtendedAddress()
        {
            var path = WriteFile(":020000041D00DD\n:0400000001020304F2\n:00000001FF\n");
            uint start, length;
            // The 04 record sets the upper address half to 0x1D00, and the 00 record holds 4 data
            // bytes at offset 0. The start comes back as 0x9D000000 and the length as 4.
            Assert.Equal(0x0D03, new HexManager().VerifyFlash(out start, out length, path));
            Assert.Equal(0x9D000000u, start);
            Assert.Equal(4u, length);
            // An image that ends off a word boundary is padded up to the next one.
            new HexManager().VerifyFlash(out start, out length, WriteFile(":020000041D00DD\n:050000000102030405EE\n"));
            Assert.Equal(8u, length);

            // The get-CRC packet carries command 04, then the start and the length, each low byte
            // first and escaped as in MakePacket.
            Assert.Equal(new byte[]
            {
                0x00, 0x01, 0x10, 0x04, 0x00, 0x00, 0x00, 0x9D, 0x10, 0x04, 0x00, 0x00, 0x00, 0x03, 0x0D, 0x90, 0xA5, 0x04
            }, new HexManager().SendGetCrc(path));
        }
    }
}
