namespace SyleTo.WebControls
{
    using System.Collections;

    public class CRC32 : System.Security.Cryptography.HashAlgorithm
    {
        protected static Hashtable cachedcTbs;
        protected int[] cTb;
        private long tCRC;

        static CRC32()
        {
            cachedcTbs = Hashtable.Synchronized(new Hashtable());
        }

        public CRC32() : this(79764919)
        {
        }

        public CRC32(int aPolynomial)
        {
            base.HashSizeValue = 0x20;
            this.cTb = (int[]) cachedcTbs[aPolynomial];
            if (this.cTb == null)
            {
                this.cTb = CreatecTb(aPolynomial);
                cachedcTbs[aPolynomial] = this.cTb;
            }
            this.Initialize();
        }

        protected static int[] CreatecTb(int Pol)
        {
            int index;
            int[] numArray = new int[0x100];
            Pol = Rev(Pol);
            for (int i = 0; i < 0x100; i++)
            {
                index = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((index & 1) == 1)
                    {
                        index = ((int) (((uint) index) >> 1)) ^ Pol;
                    }
                    else
                    {
                        index = (int) (((uint) index) >> 1);
                    }
                }
                numArray[i] = index;
            }
            return numArray;
        }

        protected override void HashCore(byte[] buffer, int offset, int count)
        {
            int index = offset;
            while (index < (offset + count))
            {
                long num2 = (this.tCRC & 0xffL) ^ buffer[index];
                this.tCRC = this.tCRC >> 8;
                this.tCRC = this.tCRC ^ ((uint) this.cTb[num2]);
                index++;
            }
            base.State = 1;
        }

        protected override byte[] HashFinal()
        {
            byte[] buffer = new byte[4];
            long num = this.tCRC ^ ((long) 0xffffffffL);
            buffer[0] = (byte) ((num >> 0x18) & 0xffL);
            buffer[1] = (byte) ((num >> 0x10) & 0xffL);
            buffer[2] = (byte) ((num >> 8) & 0xffL);
            buffer[3] = (byte) (num & 0xffL);
            base.State = 0;
            return buffer;
        }

        public override void Initialize()
        {
            this.tCRC = (long) 0xffffffffL;
            base.State = 0;
        }

        private static int Rev(int val)
        {
            int num = 0;
            for (int i = 0; i < 0x20; i++)
            {
                num = (num << 1) + (val & 1);
                val = val >> 1;
            }
            return num;
        }
    }
}
