/*
 * Encrypts and decrypts text with TripleDES and loads encrypted text resources, taking the key
 * from a license file when that file yields a usable one. The five-argument GetTxtResource reads
 * the license key through GetDecodingString and can check its CRC-16 suffix. With a usable key it
 * decrypts FullResourceName using a key derived by DoXOR and GetEncddFileCRCR; otherwise it falls
 * back to EncodedResourceName, decrypted with the caller's key. Decrypt and Encrypt both read
 * _Key, so _Key must be set first, and Resource must be assigned before anything is loaded. Status
 * keeps the first failure code, because every assignment to it happens only while it is still "1".
 */
namespace SyleTo.WebControls.Common
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    public class CharEncoder
    {
        /// <summary>
        /// The TripleDES provider shared by Encrypt and Decrypt; each call resets its Key and IV
        /// from _Key and Vector.
        /// </summary>
        private SymmetricAlgorithm myCharStorage;
        private string _ResourceFileDir;
        private string _ResourceFileName;
        private Resource _Resource;
        private string _DecodingString;
        private string _Key;
        /// <summary>
        /// Cleared only at the end of the five-argument GetTxtResource, when the full resource was
        /// the one loaded; nothing here sets it back to true.
        /// </summary>
        private bool _IsCharEncoded = true;
        /// <summary>
        /// Once changed it never returns to "1", so it holds the earliest failure across calls.
        /// </summary>
        private string _Status = "1";
        private string Vector = "ajcdr634298wjvnw628rwejfw2w";

        public CharEncoder()
        {
            this.myCharStorage = new TripleDESCryptoServiceProvider();
        }

        public string Decrypt(string Source)
        {
            // Source must be Base64 text; the plaintext is read back through the CryptoStream with
            // a StreamReader.
            byte[] buffer = Convert.FromBase64String(Source);
            MemoryStream stream = new MemoryStream(buffer, 0, buffer.Length);
            this.myCharStorage.Key = this.FormatKey(this._Key);
            this.myCharStorage.IV = this.FormatV(this.Vector, this.myCharStorage.IV.Length);
            CryptoStream stream2 = new CryptoStream(stream, this.myCharStorage.CreateDecryptor(), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(stream2);
            return reader.ReadToEnd();
        }

        public string Encrypt(string Source)
        {
            // The text is encoded as ASCII before encryption. The Base64 result covers only
            // stream.Length bytes, not the whole buffer that GetBuffer returns.
            byte[] bytes = Encoding.ASCII.GetBytes(Source);
            MemoryStream stream = new MemoryStream();
            this.myCharStorage.Key = this.FormatKey(this._Key);
            this.myCharStorage.IV = this.FormatV(this.Vector, this.myCharStorage.IV.Length);
            CryptoStream stream2 = new CryptoStream(stream, this.myCharStorage.CreateEncryptor(), CryptoStreamMode.Write);
            stream2.Write(bytes, 0, bytes.Length);
            stream2.FlushFinalBlock();
            return Convert.ToBase64String(stream.GetBuffer(), 0, (int) stream.Length);
        }

        /// <summary>
        /// Starts at the provider's smallest legal size and grows it in SkipSize steps until it
        /// covers the key or reaches MaxSize, then cuts the key or pads it with spaces to that
        /// size. For TripleDES (128 to 192 bits, step 64), a 10-character key is padded to 16
        /// bytes, a 20-character key to 24 bytes, and a 30-character key is cut to its first 24
        /// characters.
        /// </summary>
        private byte[] FormatKey(string Key)
        {
            if (this.myCharStorage.LegalKeySizes.Length > 0)
            {
                int minSize = this.myCharStorage.LegalKeySizes[0].MinSize;
                while (((Key.Length * 8) > minSize) && ((this.myCharStorage.LegalKeySizes[0].SkipSize > 0) && (minSize < this.myCharStorage.LegalKeySizes[0].MaxSize)))
                {
                    minSize += this.myCharStorage.LegalKeySizes[0].SkipSize;
                }
                if (Key.Length > (minSize / 8))
                {
                    return Encoding.ASCII.GetBytes(Key.Substring(0, minSize / 8));
                }
                return Encoding.ASCII.GetBytes(Key.PadRight(minSize / 8, ' '));
            }
            // Reached only when the provider reports no legal key sizes; the key bytes are then
            // used as they are.
            return Encoding.ASCII.GetBytes(Key);
        }

        /// <summary>
        /// Cuts or space-pads the vector to the IV length, which is 8 bytes for TripleDES, so the
        /// IV always has the size the provider expects.
        /// </summary>
        private byte[] FormatV(string vector, int ivLength)
        {
            if (vector.Length > ivLength)
            {
                return Encoding.ASCII.GetBytes(vector.Substring(0, ivLength));
            }
            return Encoding.ASCII.GetBytes(vector.PadRight(ivLength));
        }

        /// <summary>
        /// Builds a most-significant-bit-first table for polynomial 0x1021 and runs the bytes
        /// through it starting from 0xFFFF. The result is uppercase hex with no leading zeros, so
        /// 0x0ABC yields "ABC"; a license suffix must be written the same way to match.
        /// </summary>
        private string GetCRC16(string String)
        {
            string str;
            byte[] bytes = Encoding.ASCII.GetBytes(String);
            ulong[] numArray = new ulong[0x100];
            for (int i = 0; i < 0x100; i++)
            {
                ulong num2 = (ulong) i;
                num2 = num2 << 8;
                for (int j = 0; j < 8; j++)
                {
                    ulong num4 = num2 & 0x8000UL;
                    num2 = num2 << 1;
                    if (num4 != 0UL)
                    {
                        num2 = num2 ^ 0x1021UL;
                    }
                }
                num2 = num2 & 0xffffUL;
                numArray[i] = num2;
            }
            ulong num6 = 0xffffUL;
            for (int k = 0; k < bytes.Length; k++)
            {
                // The shifted value can carry bits above 16. They never reach the index, which
                // uses only bits 8 to 15, and they are masked off after the loop.
                num6 = (num6 << 8) ^ numArray[((num6 >> 8) & 0xffUL) ^ bytes[k]];
            }
            num6 = num6 & 0xffffUL;
            str = num6.ToString("X");
            return str;
        }

        /// <summary>
        /// Loads the named resource and decrypts it with the given key; _Key is set before Decrypt
        /// runs because Decrypt reads it.
        /// </summary>
        public string GetTxtResource(string EncodedResourceName, string EncddFileCRCR)
        {
            string str = "";
            this.Resource.ResourceName = EncodedResourceName;
            str = this.Resource.GetTxtResource();
            this._Key = EncddFileCRCR;
            return this.Decrypt(str);
        }

        /// <summary>
        /// Returns the key attribute of the first license element in the file. It returns "" when
        /// the file name is empty, the file is missing (status 3), the XML cannot be parsed (4), or
        /// the element or attribute is absent (5).
        /// </summary>
        private string GetDecodingString(bool UseUnicodeCh)
        {
            string str = "";
            XmlDocument document = new XmlDocument();
            // ResourceFileDir and ResourceFileName are joined with a backslash.
            string path = this.ResourceFileDir + @"\" + this.ResourceFileName;
            if (this.ResourceFileName == "")
            {
                return "";
            }
            if (!File.Exists(path))
            {
                if (this.Status == "1")
                {
                    this._Status = "3";
                }
                return "";
            }
            try
            {
                document.LoadXml(this.ReadFromTextFile(path));
            }
            catch
            {
                if (this.Status == "1")
                {
                    this._Status = "4";
                }
                return "";
            }
            try
            {
                str = document.SelectSingleNode("//license").Attributes.GetNamedItem("key").Value;
            }
            catch
            {
                if (this.Status == "1")
                {
                    this._Status = "5";
                }
                return "";
            }
            // With checking on, the part after the key's last dash, with any "W" removed, must
            // equal GetCRC16 of everything before that dash. For "AAAA-BBBB-1A2BW", the text
            // "AAAA-BBBB" must hash to "1A2B", and only "AAAA-BBBB" is returned. A mismatch sets
            // status C.
            if (UseUnicodeCh)
            {
                string str2 = str.Substring(str.LastIndexOf("-") + 1);
                str = str.Substring(0, str.LastIndexOf("-"));
                str2 = str2.Replace("W", "");
                string str3 = "";
                str3 = this.GetCRC16(str);
                if (str3 != str2)
                {
                    if (this.Status == "1")
                    {
                        this._Status = "C";
                    }
                    return "";
                }
            }
            return str;
        }

        /// <summary>
        /// Derives the decryption key from the license key. It XORs the key with a fixed key, then
        /// drops the characters at positions 28, 26, 25, 22, 21, 18, 16, 15, 14, 12, 9, 8, 7, 6, 4,
        /// 2, 1 and 0.
        /// </summary>
        private string GetEncddFileCRCR()
        {
            string str2;
            string str = "";
            try
            {
                str = this.DoXOR(this._DecodingString, "XOR_KEY_PLACEHOLDER");
                // Removals go from the highest position down, so each one leaves the lower
                // positions unchanged. The string needs at least 29 characters, and 18 are removed
                // in all.
                str = str.Substring(0, 0x1c) + str.Substring(0x1d);
                str = str.Substring(0, 0x1a) + str.Substring(0x1b);
                str = str.Substring(0, 0x19) + str.Substring(0x1a);
                str = str.Substring(0, 0x16) + str.Substring(0x17);
                str = str.Substring(0, 0x15) + str.Substring(0x16);
                str = str.Substring(0, 0x12) + str.Substring(0x13);
                str = str.Substring(0, 0x10) + str.Substring(0x11);
                str = str.Substring(0, 15) + str.Substring(0x10);
                str = str.Substring(0, 14) + str.Substring(15);
                str = str.Substring(0, 12) + str.Substring(13);
                str = str.Substring(0, 9) + str.Substring(10);
                str = str.Substring(0, 8) + str.Substring(9);
                str = str.Substring(0, 7) + str.Substring(8);
                str = str.Substring(0, 6) + str.Substring(7);
                str = str.Substring(0, 4) + str.Substring(5);
                str = str.Substring(0, 2) + str.Substring(3);
                str = str.Substring(0, 1) + str.Substring(2);
                str = str.Substring(0, 0) + str.Substring(1);
            }
            catch
            {
            }
            // If a step throws, the method returns whatever str held at that point: "" or a partly
            // trimmed string.
            return (str2 = str);
        }

        /// <summary>
        /// Chooses which resource to load and how to decrypt it. In the fallback paths, a null
        /// ZEncddFileCRCRx returns the encoded resource's text without decrypting it.
        /// </summary>
        public string GetTxtResource(string FullResourceName, string EncodedResourceName, string ResourceFileName, string ZEncddFileCRCRx, bool UseUnicodeCh)
        {
            string str = "";
            this.ResourceFileName = ResourceFileName;
            // Status 2 marks an empty file name. GetDecodingString then returns "" without
            // changing Status, so the later code 7 is not recorded.
            if ((ResourceFileName == "") && (this.Status == "1"))
            {
                this._Status = "2";
            }
            this._DecodingString = this.GetDecodingString(UseUnicodeCh);
            if (this._DecodingString == "")
            {
                if (this.Status == "1")
                {
                    this._Status = "7";
                }
                this.Resource.ResourceName = EncodedResourceName;
                str = this.Resource.GetTxtResource();
                if (ZEncddFileCRCRx != null)
                {
                    this._Key = ZEncddFileCRCRx;
                    str = this.Decrypt(str);
                }
            }
            else if (this._DecodingString == "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX")
            {
                // The all-X key is treated like a missing key: status 6 and the same fallback as
                // an empty key.
                if (this.Status == "1")
                {
                    this._Status = "6";
                }
                this.Resource.ResourceName = EncodedResourceName;
                str = this.Resource.GetTxtResource();
                if (ZEncddFileCRCRx != null)
                {
                    this._Key = ZEncddFileCRCRx;
                    str = this.Decrypt(str);
                }
            }
            else
            {
                // A usable license key loads the full resource and decrypts it with the derived
                // key. If deriving or decrypting fails (status 8), the encoded resource is
                // reloaded instead.
                this.Resource.ResourceName = FullResourceName;
                str = this.Resource.GetTxtResource();
                try
                {
                    this._Key = this.GetEncddFileCRCR();
                    str = this.Decrypt(str);
                }
                catch
                {
                    if (this.Status == "1")
                    {
                        this._Status = "8";
                    }
                    this.Resource.ResourceName = EncodedResourceName;
                    str = this.Resource.GetTxtResource();
                    if (ZEncddFileCRCRx != null)
                    {
                        this._Key = ZEncddFileCRCRx;
                        str = this.Decrypt(str);
                    }
                }
            }
            // Compares the last loaded name, which the Resource setter trims, with
            // FullResourceName. If both argument names are equal, the flag is cleared even after a
            // fallback.
            if (this.Resource.ResourceName == FullResourceName)
            {
                this.IsCharEncoded = false;
            }
            return str;
        }

        /// <summary>
        /// Exceptions from opening or reading propagate; GetDecodingString catches them and sets
        /// status 4.
        /// </summary>
        private string ReadFromTextFile(string Path)
        {
            string str = "";
            FileStream stream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader reader = new StreamReader(stream);
            str = reader.ReadToEnd();
            reader.Close();
            stream.Close();
            return str;
        }

        public bool IsCharEncoded
        {
            get
            {
                return this._IsCharEncoded;
            }
            set
            {
                this._IsCharEncoded = value;
            }
        }

        /// <summary>
        /// Write-only; lets callers supply the key that Decrypt and Encrypt use.
        /// </summary>
        public string Key
        {
            set
            {
                this._Key = value;
            }
        }

        public Resource Resource
        {
            get
            {
                return this._Resource;
            }
            set
            {
                this._Resource = value;
            }
        }

        /// <summary>
        /// XORs the ASCII bytes of String with the key, repeated from its first byte, and returns
        /// the first String.Length characters.
        /// </summary>
        private string DoXOR(string String, string key)
        {
            int length = 0x400;
            string str = "empty";
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes = Encoding.ASCII.GetBytes(String);
            MemoryStream input = new MemoryStream(Encoding.ASCII.GetBytes(String));
            BinaryReader reader = new BinaryReader(input);
            BinaryWriter writer = new BinaryWriter(input);
            byte[] buffer4 = encoding.GetBytes(key);
            byte[] buffer5 = new byte[0x400];
            // Holds enough repeats of the key to cover 1024 bytes; with a 10-byte key, 103 copies
            // fill 1030 of its 1033 bytes.
            byte[] buffer6 = new byte[length + buffer4.Length - 1];
            int num2 = (0x400 + (buffer4.Length - 1)) / buffer4.Length;
            for (int i = 0; i < num2; i++)
            {
                Array.Copy(buffer4, 0, buffer6, i * buffer4.Length, buffer4.Length);
            }
            long num4 = input.Length;
            while (num4 > 0L)
            {
                long pos = input.Position;
                int index = (int) Math.Min((long) length, num4);
                int num5 = reader.Read(buffer5, 0, index);
                // Each chunk is XORed starting again from key position 0, and the result is
                // written back over the chunk it came from.
                for (int j = 0; j < num5; j++)
                {
                    buffer5[j] = (byte) (buffer5[j] ^ buffer6[j]);
                }
                input.Seek(pos, SeekOrigin.Begin);
                writer.Write(buffer5, 0, num5);
                num4 -= num5;
            }
            str = Encoding.ASCII.GetString(buffer5);
            if (input != null)
            {
                input.Close();
            }
            return (str.Substring(0, String.Length));
        }

        public string ResourceFileDir
        {
            get
            {
                return this._ResourceFileDir;
            }
            set
            {
                this._ResourceFileDir = value;
            }
        }

        public string ResourceFileName
        {
            get
            {
                return this._ResourceFileName;
            }
            set
            {
                this._ResourceFileName = value;
            }
        }

        /// <summary>
        /// Read-only outside this class; it stays "1" until a failure code is set.
        /// </summary>
        public string Status
        {
            get
            {
                return this._Status;
            }
        }
    }
}
