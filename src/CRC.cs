/*
 * Computes a 16-bit table-driven CRC, most significant bit first. The constructor fills a
 * 256-entry table once from the polynomial and keeps the chosen initial value. Each
 * ComputeChecksum call then folds bytes in through that table, so one instance can be reused for
 * many inputs.
 */
using System.Text;

namespace BrasaTia
{
    public class CRC
    {
        public enum InitialCrcValue { Zeros = 0, NonZero1 = 0xffff, NonZero2 = 0x1D0F }
        private const ushort poly = 4129;
        private ushort initialValue = 0;
        private ushort[] table = new ushort[256];

        public CRC(InitialCrcValue initialValue)
        {
            this.initialValue = (ushort)initialValue;
            ushort temp, a;
            for (int i = 0; i < table.Length; ++i)
            {
                temp = 0;
                // Entry i is the remainder of byte i placed in the top 8 bits; each carry out of
                // bit 15 XORs in the polynomial (4129 is 0x1021).
                a = (ushort)(i << 8);
                for (int j = 0; j < 8; ++j)
                {
                    if (((temp ^ a) & 0x8000) != 0)
                    {
                        temp = (ushort)((temp << 1) ^ poly);
                    }
                    else
                    {
                        temp <<= 1;
                    }
                    a <<= 1;
                }
                table[i] = temp;
            }
        }

        public ushort ComputeChecksum(byte[] bytes, int len)
        {
            ushort crc = this.initialValue;
            for (int i = 0; i < len; ++i)
            {
                // The top byte of crc XOR the next input byte indexes the table, and the ushort
                // cast drops bits shifted past bit 15; len must not exceed bytes.Length.
                crc = (ushort)((crc << 8) ^ table[((crc >> 8) ^ (0xff & bytes[i]))]);
            }
            return crc;
        }

        public ushort ComputeChecksum_Str(string Str)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(Str);
            return this.ComputeChecksum(bytes, bytes.Length);
        }
    }
}
