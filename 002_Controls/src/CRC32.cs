/*
 * Computes a 32-bit CRC as a HashAlgorithm. It uses a 256-entry lookup table built once per
 * polynomial and shared through a synchronized static cache. The constructor fetches or builds the
 * table and then calls Initialize. HashCore folds each input byte into the running crc, and
 * HashFinal inverts the result and emits four bytes, most significant first.
 */
namespace SyleTo.WebControls
{
    using System.Collections;

    public class CRC32 : System.Security.Cryptography.HashAlgorithm
    {
        /// <summary>
        /// Keyed by polynomial. If two constructors race on a new polynomial, each may build a
        /// table, and the later store replaces an equal one.
        /// </summary>
        protected static Hashtable cachedCrcTables;
        protected int[] crcTable;
        private long crc;

        static CRC32()
        {
            cachedCrcTables = Hashtable.Synchronized(new Hashtable());
        }

        public CRC32() : this(79764919)
        {
        }

        public CRC32(int polynomial)
        {
            base.HashSizeValue = 0x20;
            this.crcTable = (int[]) cachedCrcTables[polynomial];
            if (this.crcTable == null)
            {
                this.crcTable = CreateCrcTable(polynomial);
                cachedCrcTables[polynomial] = this.crcTable;
            }
            this.Initialize();
        }

        protected static int[] CreateCrcTable(int polynomial)
        {
            int entry;
            int[] table = new int[0x100];
            // The table is built least-significant-bit first, so the polynomial is bit-reversed
            // first; for example, Reflect(1) gives 0x80000000.
            polynomial = Reflect(polynomial);
            for (int i = 0; i < 0x100; i++)
            {
                entry = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((entry & 1) == 1)
                    {
                        entry = ((int) (((uint) entry) >> 1)) ^ polynomial;
                    }
                    else
                    {
                        entry = (int) (((uint) entry) >> 1);
                    }
                }
                table[i] = entry;
            }
            return table;
        }

        protected override void HashCore(byte[] buffer, int offset, int count)
        {
            int index = offset;
            while (index < (offset + count))
            {
                // Example: with crc 0xFFFFFFFF and input byte 0x41, the index is 0xFF ^ 0x41 =
                // 0xBE.
                long tableIndex = (this.crc & 0xffL) ^ buffer[index];
                this.crc = this.crc >> 8;
                // The uint cast stops a negative table entry from sign-extending into the long, so
                // crc stays within 32 bits.
                this.crc = this.crc ^ ((uint) this.crcTable[tableIndex]);
                index++;
            }
            base.State = 1;
        }

        protected override byte[] HashFinal()
        {
            byte[] buffer = new byte[4];
            // Example: a final value of 0x12345678 becomes the bytes 12 34 56 78.
            long finalCrc = this.crc ^ 0xffffffffL;
            buffer[0] = (byte) ((finalCrc >> 0x18) & 0xffL);
            buffer[1] = (byte) ((finalCrc >> 0x10) & 0xffL);
            buffer[2] = (byte) ((finalCrc >> 8) & 0xffL);
            buffer[3] = (byte) (finalCrc & 0xffL);
            base.State = 0;
            return buffer;
        }

        public override void Initialize()
        {
            this.crc = 0xffffffffL;
            base.State = 0;
        }

        private static int Reflect(int value)
        {
            int reflected = 0;
            for (int i = 0; i < 0x20; i++)
            {
                reflected = (reflected << 1) + (value & 1);
                value = value >> 1;
            }
            return reflected;
        }
    }
}
