/*
 * Reads Intel HEX firmware files and builds the framed packets sent to a bootloader. VerifyFlash
 * places the file's data records into a 0xFF-filled memory image, finds the address range they
 * cover, and returns a CRC over that range. SendGetCrc puts that address, length and CRC into a
 * packet. Every Send method appends the CRC of its payload, low byte first, and passes the result
 * to MakePacket for start, end and escape bytes.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace sollavex
{
    public class HexManager
    {
        private BinaryReader _br;
        private FileStream _fs;
        public int HexCurrLineNo;
        /// <summary>
        /// LoadHexFile adds to this and never resets it, so loading a second file adds its lines to
        /// the earlier count.
        /// </summary>
        public int HexTotalLines;


        /// <summary>
        /// Reads the file one byte at a time and counts each '\n', plus a final line that lacks
        /// one. An empty file adds nothing. Each new count is printed, and closing _fs also ends
        /// the reader's stream.
        /// </summary>
        public void LoadHexFile(string path)
        {
            _fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            _br = new BinaryReader(_fs);
            while (_br.BaseStream.Position != _br.BaseStream.Length)
            {
                // A line ends at its '\n', or at the end of the file when the last line has none.
                if (_br.ReadByte() != '\n' && _br.BaseStream.Position != _br.BaseStream.Length)
                    continue;
                HexTotalLines++;
                Console.WriteLine(HexTotalLines);
            }
            _fs.Close();
        }


        /// <summary>
        /// Returns a CRC of the program bytes. Through the out values it also gives the
        /// 4-byte-aligned start address and the length of the range that the data records cover.
        /// </summary>
        public ushort VerifyFlash(out uint startAddress, out uint progLen, string hexPath)
        {
            // Index 0 of the image stands for address 0x9D000000. The 0xFF fill covers gaps
            // between records, so those gaps enter the CRC as 0xFF.
            var flashImage = new byte[0x500000];
            var charArray = new char[2];

            // initialize temp array
            for (var i = 0; i < 0x500000; i++)
                flashImage[i] = 0xFF;

            var sr = new StreamReader(hexPath);
            string hexLine;

            // These hold the base from the latest type 2 or type 4 record. At most one is nonzero,
            // because each of those record types clears the other.
            uint upperAddress = 0;
            uint extendedAddress = 0;
            uint lastAddress = 0;
            // The bounds start at opposite extremes so that the first data record sets both.
            uint firstAddress = 0xFFFFFFFF;
            while ((hexLine = sr.ReadLine()) != null)
            {
                // Fixed positions assume a line shaped as a colon, then LL count, AAAA offset and
                // TT type, then the data. A shorter line throws.
                charArray[0] = hexLine[1];
                charArray[1] = hexLine[2];
                var byteCount = byte.Parse(new string(charArray), NumberStyles.HexNumber);
                charArray[0] = hexLine[7];
                charArray[1] = hexLine[8];
                var recordMarker = byte.Parse(new string(charArray), NumberStyles.HexNumber);
                var addressChars = new char[4];
                var offsetChars = new char[8];

                switch (recordMarker)
                {
                    case 0:
                        addressChars[0] = hexLine[3];
                        addressChars[1] = hexLine[4];
                        addressChars[2] = hexLine[5];
                        addressChars[3] = hexLine[6];
                        // For example, after a type 4 record of 1D00 the base is 0x1D000000. An
                        // offset of 0x0010 gives 0x1D000010, the OR below makes it 0x9D000010, and
                        // the byte lands at image index 0x10.
                        var address = uint.Parse(new string(addressChars), NumberStyles.HexNumber) + upperAddress +
                                      extendedAddress;
                        address |= 0x80000000;
                        // Addresses from 0x9FC00000 up are kept out of both the image and the
                        // range.
                        if (address >= 0x9FC00000)
                            break;
                        // lastAddress marks one past the last byte written, not the last byte
                        // itself.
                        if (lastAddress < address + byteCount)
                            lastAddress = address + byteCount;
                        if (firstAddress > address)
                            firstAddress = address;
                        var dest = address - 0x9D000000;
                        for (var i = 0; i < byteCount; i++)
                        {
                            // Data byte i sits at characters 9+2i and 10+2i.
                            charArray[0] = hexLine[9 + 2*i];
                            charArray[1] = hexLine[10 + 2*i];
                            flashImage[dest + i] =
                                byte.Parse(new string(charArray), NumberStyles.HexNumber);
                        }
                        break;
                    case 2:
                        offsetChars[0] = hexLine[9];
                        offsetChars[1] = hexLine[10];
                        offsetChars[2] = hexLine[11];
                        offsetChars[3] = hexLine[12];
                        // Appending two zero digits shifts the four-digit value left by 8 bits,
                        // e.g. 0010 becomes 0x1000.
                        offsetChars[4] = '0';
                        offsetChars[5] = '0';
                        offsetChars[6] = '\0';
                        offsetChars[7] = '\0';
                        upperAddress = uint.Parse(new string(offsetChars), NumberStyles.HexNumber);
                        extendedAddress = 0;
                        break;
                    case 4:
                        offsetChars[0] = hexLine[9];
                        offsetChars[1] = hexLine[10];
                        offsetChars[2] = hexLine[11];
                        offsetChars[3] = hexLine[12];
                        // Four zero digits shift the value left by 16 bits, e.g. 1D00 becomes
                        // 0x1D000000.
                        offsetChars[4] = '0';
                        offsetChars[5] = '0';
                        offsetChars[6] = '0';
                        offsetChars[7] = '0';
                        extendedAddress = uint.Parse(new string(offsetChars), NumberStyles.HexNumber);
                        upperAddress = 0;
                        break;
                    // End-of-file record: nothing is done, and any lines after it are still read.
                    case 1:
                        break;
                    // Other record types clear both bases, so later data records use their offsets
                    // alone until a new type 2 or 4 record arrives.
                    default:
                        upperAddress = 0;
                        extendedAddress = 0;
                        break;
                }
            }
            sr.Close();
            // Writes the whole unaligned image to test.dat in the current directory. The returned
            // flag is not checked.
            ByteArrayToFile("test.dat", flashImage);
            // Rounds the start down and the end up to a multiple of 4, e.g. 0x9D000006 becomes 0x9D000004 and 0x9D000005
            // becomes 0x9D000008.
            firstAddress -= firstAddress%4;
            lastAddress += (4 - lastAddress%4)%4;
            progLen = lastAddress - firstAddress;
            startAddress = firstAddress;
            var programImage = new byte[0x500000];
            // programImage[0] holds the byte at startAddress. The long keeps the offset arithmetic out
            // of int overflow.
            for (var i = 0; i < progLen; i++)
                programImage[i] =
                    flashImage[(i + (long) startAddress - 0x9D000000)];

            // Only the first progLen bytes are hashed, and the rest of programImage stays zero.
            return CalculateCrc(programImage, progLen);
        }

        /// <summary>
        /// Creates the file or overwrites it. Any exception is printed and reported as false
        /// instead of thrown.
        /// </summary>
        public static bool ByteArrayToFile(string fileName, byte[] byteArray)
        {
            try
            {
                var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fs.Write(byteArray, 0, byteArray.Length);
                fs.Close();
                return true;
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception caught in process: {0}", exception);
                return false;
            }
        }


        /// <summary>
        /// Handles each byte as two 4-bit steps, high nibble then low, starting from a CRC of 0.
        /// Each step indexes CrcTable with the top 4 CRC bits XOR the nibble. A len of 0 returns 0,
        /// and len must not exceed data.Length.
        /// </summary>
        public static ushort CalculateCrc(byte[] data, uint len)
        {
            ushort crc = 0;
            var counter = 0;
            while (len-- != 0)
            {
                // Shift binds tighter than XOR, so this is (crc >> 12) ^ (data >> 4). In the
                // low-nibble step, the & 0x0F below drops the high data bits.
                var temp = Convert.ToUInt32(crc >> 12 ^ data[counter] >> 4);
                // crc << 4 is an int wider than 16 bits. The modulo keeps the low 16 bits so that
                // Convert.ToUInt16 does not throw.
                crc = Convert.ToUInt16((CrcTable[temp & 0x0F] ^ crc << 4)%0x10000);
                temp = Convert.ToUInt32(crc >> 12 ^ data[counter] >> 0);
                crc = Convert.ToUInt16((CrcTable[temp & 0x0F] ^ crc << 4)%0x10000);
                counter++;
            }
            return Convert.ToUInt16(crc & 0xFFFF);
        }


        /// <summary>
        /// Turns pairs of hex characters into bytes of vdHexRec and returns how many it wrote. A
        /// zero character in a pair stops before that pair. Otherwise the input must have even
        /// length, and vdHexRec must hold half as many bytes.
        /// </summary>
        public uint ConvertAsciiToHex(char[] vdAscii, byte[] vdHexRec)
        {
            var tempArray = new char[5];
            tempArray[0] = '0';
            tempArray[1] = '0';
            tempArray[2] = '\0';
            tempArray[3] = '\0';
            tempArray[4] = '\0';

            uint li = 0;
            var recCntr = 0;
            while (li < vdAscii.Length)
            {
                tempArray[2] = vdAscii[li++];
                tempArray[3] = vdAscii[li++];
                if (tempArray[2] == 0 || tempArray[3] == 0)
                {
                    // Backs out the unused pair so li/2 counts only converted bytes. For example,
                    // "1A2B" followed by a zero leaves li at 4 and returns 2.
                    li -= 2;
                    break;
                }
                var hex = new string(tempArray);
                vdHexRec[recCntr] = byte.Parse(hex, NumberStyles.HexNumber);
                recCntr++;
            }
            return li/2;
        }

        /// <summary>
        /// Frames a payload as 0x00, then 0x01 as start, then the payload with each 0x01, 0x04 or
        /// 0x10 preceded by 0x10, then 0x04 as end. For example, {0x05, 0x10} becomes 00 01 05 10
        /// 10 04.
        /// </summary>
        public static byte[] MakePacket(byte[] buff)
        {
            var retBuf = new ArrayList {Convert.ToByte(0), Convert.ToByte(1)};

            foreach (var d in buff)
            {
                if ((d == 0x04) || (d == 0x01) || (d == 0x10))
                    retBuf.Add(Convert.ToByte(16));
                retBuf.Add(d);
            }
            retBuf.Add(Convert.ToByte(4));
            return (byte[]) retBuf.ToArray(typeof (byte));
        }

        /// <summary>
        /// Builds command 1 with no arguments: the command byte, its CRC low byte then high byte,
        /// then framing. SendEraseFlash and SendJumpToApp do the same for commands 2 and 5.
        /// </summary>
        public byte[] SendBootVersion()
        {
            var sendToBoot = new ArrayList {Convert.ToByte(1)};
            var crcData = (byte[]) sendToBoot.ToArray(typeof (byte));
            var shortCrc = CalculateCrc(crcData, Convert.ToUInt32(crcData.Length));
            sendToBoot.Add(Convert.ToByte(shortCrc & 0xFF));
            sendToBoot.Add(Convert.ToByte(shortCrc >> 8));
            return MakePacket((byte[]) sendToBoot.ToArray(typeof (byte)));
        }

        public byte[] SendEraseFlash()
        {
            var sendToBoot = new ArrayList {Convert.ToByte(2)};
            var crcData = (byte[]) sendToBoot.ToArray(typeof (byte));
            var shortCrc = CalculateCrc(crcData, Convert.ToUInt32(crcData.Length));
            sendToBoot.Add(Convert.ToByte(shortCrc & 0xFF));
            sendToBoot.Add(Convert.ToByte(shortCrc >> 8));
            return MakePacket((byte[]) sendToBoot.ToArray(typeof (byte)));
        }

        public byte[] SendJumpToApp()
        {
            var sendToBoot = new ArrayList {Convert.ToByte(5)};
            var crcData = (byte[]) sendToBoot.ToArray(typeof (byte));
            var shortCrc = CalculateCrc(crcData, Convert.ToUInt32(crcData.Length));
            sendToBoot.Add(Convert.ToByte(shortCrc & 0xFF));
            sendToBoot.Add(Convert.ToByte(shortCrc >> 8));
            return MakePacket((byte[]) sendToBoot.ToArray(typeof (byte)));
        }

        public byte[] SendGetCrc(string hexPath)
        {
            // The payload is command 4, then the start address and the length from VerifyFlash as
            // 4 little-endian bytes each, then the image CRC as 2 little-endian bytes. The frame
            // CRC over these 11 bytes follows.
            var sendToBoot = new ArrayList {Convert.ToByte(4)};
            uint loadAddress;
            uint programLength;
            var cksum = VerifyFlash(out loadAddress, out programLength, hexPath);
            sendToBoot.Add(Convert.ToByte(loadAddress & 0xFF));
            sendToBoot.Add(Convert.ToByte(loadAddress >> 8 & 0xFF));
            sendToBoot.Add(Convert.ToByte(loadAddress >> 16 & 0xFF));
            sendToBoot.Add(Convert.ToByte(loadAddress >> 24 & 0xFF));
            sendToBoot.Add(Convert.ToByte(programLength & 0xFF));
            sendToBoot.Add(Convert.ToByte(programLength >> 8 & 0xFF));
            sendToBoot.Add(Convert.ToByte(programLength >> 16 & 0xFF));
            sendToBoot.Add(Convert.ToByte(programLength >> 24 & 0xFF));
            sendToBoot.Add(Convert.ToByte(cksum & 0xFF));
            sendToBoot.Add(Convert.ToByte(cksum >> 8 & 0xFF));
            var crcData = (byte[]) sendToBoot.ToArray(typeof (byte));
            var shortCrc = CalculateCrc(crcData, Convert.ToUInt32(crcData.Length));
            sendToBoot.Add(Convert.ToByte(shortCrc & 0xFF));
            sendToBoot.Add(Convert.ToByte(shortCrc >> 8));
            return MakePacket((byte[]) sendToBoot.ToArray(typeof (byte)));
        }

        /// <summary>
        /// CalculateCrc indexes this with a 4-bit value, so it must keep exactly 16 entries.
        /// </summary>
        private static readonly ushort[] CrcTable =
        {
            0x0000, 0x1021, 0x2042, 0x3063, 0x4084, 0x50a5, 0x60c6, 0x70e7,
            0x8108, 0x9129, 0xa14a, 0xb16b, 0xc18c, 0xd1ad, 0xe1ce, 0xf1ef,
        };
    }
}
