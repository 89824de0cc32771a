using System;
using System.Collections.Generic;
using System.Text;

namespace IntelligentPlanning
{
    /// <summary>LZString compression (the lz-string format), base64 output as JALVELIN's bets send it.</summary>
    public static class LzStringHelper
    {
        private const string KeyStrBase64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=";

        public static string CompressToBase64(string input)
        {
            if (input == null)
            {
                return "";
            }
            string res = Compress(input, 6, a => KeyStrBase64[a]);
            switch (res.Length % 4)
            {
                case 1:
                    return res + "===";
                case 2:
                    return res + "==";
                case 3:
                    return res + "=";
                default:
                    return res;
            }
        }

        private class BitWriter
        {
            private readonly int bitsPerChar;
            private readonly Func<int, char> getChar;
            private readonly StringBuilder data = new StringBuilder();
            private int val;
            private int position;

            public BitWriter(int pBitsPerChar, Func<int, char> pGetChar)
            {
                bitsPerChar = pBitsPerChar;
                getChar = pGetChar;
            }

            public void Write(int pValue, int pBits)
            {
                for (int i = 0; i < pBits; i++)
                {
                    val = (val << 1) | (pValue & 1);
                    if (position == bitsPerChar - 1)
                    {
                        position = 0;
                        data.Append(getChar(val));
                        val = 0;
                    }
                    else
                    {
                        position++;
                    }
                    pValue >>= 1;
                }
            }

            public string Finish()
            {
                while (true)
                {
                    val <<= 1;
                    if (position == bitsPerChar - 1)
                    {
                        data.Append(getChar(val));
                        break;
                    }
                    position++;
                }
                return data.ToString();
            }
        }

        private static string Compress(string uncompressed, int bitsPerChar, Func<int, char> getChar)
        {
            Dictionary<string, int> dictionary = new Dictionary<string, int>();
            HashSet<string> dictionaryToCreate = new HashSet<string>();
            string w = "";
            int enlargeIn = 2;
            int dictSize = 3;
            int numBits = 2;
            BitWriter writer = new BitWriter(bitsPerChar, getChar);

            void EmitW()
            {
                if (dictionaryToCreate.Contains(w))
                {
                    int code = w[0];
                    if (code < 256)
                    {
                        writer.Write(0, numBits);
                        writer.Write(code, 8);
                    }
                    else
                    {
                        writer.Write(1, numBits);
                        writer.Write(code, 16);
                    }
                    enlargeIn--;
                    if (enlargeIn == 0)
                    {
                        enlargeIn = 1 << numBits;
                        numBits++;
                    }
                    dictionaryToCreate.Remove(w);
                }
                else
                {
                    writer.Write(dictionary[w], numBits);
                }
                enlargeIn--;
                if (enlargeIn == 0)
                {
                    enlargeIn = 1 << numBits;
                    numBits++;
                }
            }

            foreach (char ch in uncompressed)
            {
                string c = ch.ToString();
                if (!dictionary.ContainsKey(c))
                {
                    dictionary[c] = dictSize++;
                    dictionaryToCreate.Add(c);
                }
                string wc = w + c;
                if (dictionary.ContainsKey(wc))
                {
                    w = wc;
                }
                else
                {
                    EmitW();
                    dictionary[wc] = dictSize++;
                    w = c;
                }
            }
            if (w != "")
            {
                EmitW();
            }
            writer.Write(2, numBits);
            return writer.Finish();
        }
    }
}
