/*
 * Encodes text by feeding its UTF-8 bytes into an int bit buffer and writing each full 5-bit group
 * as one letter of the alphabet; decoding runs the same buffer the other way, taking 5 bits per
 * letter and giving back 8 bits per byte. Encoding adds no '=' padding, while decoding drops
 * trailing '=' and also accepts lower case.
 */
using System;
using System.Text;

namespace ZenneLin
{
    // Koding av samtaleinfo som sendes som "#<base32>#" (RFC 4648 base32 av UTF-8-teksten)
    public class VoyagerKrypto
    {
        const string alfabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public string encryptDataBase32(string tekst)
        {
            StringBuilder sb = new StringBuilder();
            int buffer = 0, biter = 0;
            foreach (byte b in Encoding.UTF8.GetBytes(tekst))
            {
                buffer = (buffer << 8) | b;
                biter += 8;
                while (biter >= 5)
                {
                    sb.Append(alfabet[(buffer >> (biter - 5)) & 31]);
                    biter -= 5;
                }
            }
            // Leftover bits are filled with zeros on the right: "f" (0x66) first gives 01100 = M,
            // then its last bits 110 become 11000 = Y, so the result is "MY".
            if (biter > 0) sb.Append(alfabet[(buffer << (5 - biter)) & 31]);
            return sb.ToString();
        }

        public string decryptDataBase32(string kode)
        {
            byte[] bytes = new byte[kode.Length * 5 / 8];
            int buffer = 0, biter = 0, n = 0;
            foreach (char c in kode.TrimEnd('=').ToUpperInvariant())
            {
                int verdi = alfabet.IndexOf(c);
                if (verdi < 0) throw new FormatException("Ugyldig base32: " + c);
                buffer = (buffer << 5) | verdi;
                biter += 5;
                if (biter >= 8)
                {
                    bytes[n++] = (byte)(buffer >> (biter - 8));
                    biter -= 8;
                }
            }
            return Encoding.UTF8.GetString(bytes, 0, n);
        }
    }
}
