using System;
using System.Security.Cryptography;
using System.Text;
namespace VirtualHaunt {
   /// <summary>
   /// Bytes to encrypt or decrypt: made from text (UTF-8) or from hex, read back as upper-case hex
   /// or as text.
   /// </summary>
   public class Data {
      internal byte[] Bytes = new byte[0];
      public Data() { }
      public Data(string text) { Bytes = Encoding.UTF8.GetBytes(text); }
      internal Data(byte[] bytes) { Bytes = bytes; }
      // An odd length or a character that isn't hex throws FormatException.
      public string Hex {
         set {
            if (value.Length % 2 != 0) throw new FormatException("Hex text must have an even length.");
            Bytes = new byte[value.Length / 2];
            for (int i = 0; i < Bytes.Length; i++)
               Bytes[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
         }
      }
      public string ToHex() { return BitConverter.ToString(Bytes).Replace("-", ""); }
      public override string ToString() { return Encoding.UTF8.GetString(Bytes); }
   }

   /// <summary>
   /// Symmetric encryption. The key may be of any length: it is cut or zero-padded to the nearest
   /// legal key size. With the default IV the same text and key always give the same ciphertext.
   /// </summary>
   public class Symmetric {
      public enum Provider { Rijndael }
      static readonly byte[] DefaultIV = Encoding.ASCII.GetBytes("VirtualHauntIV16");
      readonly byte[] _iv;
      public Symmetric(Provider provider, bool useDefaultInitializationVector)
      {
         _iv = useDefaultInitializationVector ? DefaultIV : new RijndaelManaged().IV;
      }
      public Data Encrypt(Data data, Data key) { return Transform(data, key, true); }
      // Throws CryptographicException on data that is not a ciphertext of this key.
      public Data Decrypt(Data data, Data key) { return Transform(data, key, false); }
      Data Transform(Data data, Data key, bool encrypt)
      {
         byte[] keyBytes = (byte[])key.Bytes.Clone();
         Array.Resize(ref keyBytes, keyBytes.Length <= 16 ? 16 : keyBytes.Length <= 24 ? 24 : 32);
         using (RijndaelManaged rijndael = new RijndaelManaged { Key = keyBytes, IV = _iv })
         using (ICryptoTransform transform = encrypt ? rijndael.CreateEncryptor() : rijndael.CreateDecryptor())
            return new Data(transform.TransformFinalBlock(data.Bytes, 0, data.Bytes.Length));
      }
   }

   /// <summary>
   /// A hash provider, as frmReg constructs it.
   /// </summary>
   public class Hash {
      public enum Provider { SHA512 }
      public Hash(Provider provider) { }
   }
}
