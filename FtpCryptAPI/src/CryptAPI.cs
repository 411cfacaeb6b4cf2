/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, passing ciphertext around as Base64
 * text. Both methods derive the key the same way: SHA1-based PasswordDeriveBytes over the pass
 * phrase, salted with the ASCII bytes of its first two characters, together with a fixed IV.
 * Decrypt only reverses Encrypt when it gets the same pass phrase, iteration count and key size.
 * Any exception is caught, its message is stored in ErrorMsg, and CRYPT_ERROR is returned. Callers
 * must therefore compare results against CRYPT_ERROR. ErrorMsg is shared by both methods and is
 * never cleared on success.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace FtpCryptAPI
{
    public class CryptAPI
    {
        /// <summary>
        /// Returned in place of a result whenever Encrypt or Decrypt throws; the reason is then in
        /// ErrorMsg.
        /// </summary>
        public static readonly string CRYPT_ERROR = "CRYPT_ERROR";
        /// <summary>
        /// Its 16 ASCII characters give the 16-byte IV that CBC needs for Rijndael's default
        /// 128-bit block.
        /// </summary>
        private readonly string _initVector = "dltpffjtm_wnajsl";
        private readonly string _hashAlgorithm = "SHA1";
        private string _errorMsg = "";

        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        /// <summary>
        /// Builds the reversed string one character at a time, e.g. "abc" gives "cba"; a null
        /// userId throws on Length.
        /// </summary>
        private string GetReverseValue(string userId)
        {
            string rValue = string.Empty;

            for (int i = (userId.Length - 1); i >= 0; i--)
            {
                rValue += userId[i];
            }

            return rValue;
        }

        #region Encrypt

        // Encrypt string
        public string Encrypt(string plainText, string passPhrase, int passwordIterations, int keySize)
        {
            try
            {
                // A pass phrase shorter than two characters, or null, throws here and yields
                // CRYPT_ERROR; for "secret" the salt is "se".
                string password = passPhrase[0].ToString() + passPhrase[1].ToString();

                // Create 16 bytes IV data by ASCII.
                byte[] initVectorBytes = Encoding.ASCII.GetBytes(_initVector);
                // Create salt data from the first two characters of the pass phrase by ASCII.
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(password);

                // Conver UTF-8 plainText => Byte.
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

                // Create Derived KEY
                PasswordDeriveBytes derivedKey = new PasswordDeriveBytes(passPhrase, saltValueBytes, _hashAlgorithm, passwordIterations);

                // Create Continuous Key Data from derived Key.
                // Key size in bytes is keySize / 8, e.g. 128(16), 256(32)
                byte[] keyBytes = derivedKey.GetBytes(keySize / 8);

                RijndaelManaged _rijndaelManaged = new RijndaelManaged();
                _rijndaelManaged.Mode = CipherMode.CBC;

                // Encrypt Key Setting.
                ICryptoTransform _encryptor = _rijndaelManaged.CreateEncryptor(keyBytes, initVectorBytes);


                // Create Buffer Data with Byte Data.
                MemoryStream _memoryStream = new MemoryStream();

                // Memory File Data + Encoding Convter Add.
                CryptoStream _cryptoStream = new CryptoStream(_memoryStream, _encryptor, CryptoStreamMode.Write);
                // plainText Data Binding by UTF-8 Encoding.
                _cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                // Pads and writes the last block; without it the final partial block would be
                // missing from the buffer.
                _cryptoStream.FlushFinalBlock();

                // Encrypt Data => Save Byte Type Variable.
                byte[] cipherTextBytes = _memoryStream.ToArray();

                _memoryStream.Close();
                _cryptoStream.Close();

                // Base64 keeps the binary ciphertext as text, and Decrypt reverses it with
                // FromBase64String.
                string cipherText = Convert.ToBase64String(cipherTextBytes);

                return cipherText;
            }
            catch (Exception ex)
            {
                _errorMsg = ex.Message;
                return CRYPT_ERROR;
            }
        }
        #endregion

        #region Decrypt

        // Decrypt
        public string Decrypt(string cipherText, string passPhrase, int passwordIterations, int keySize)
        {
            try
            {
                // Must build the same salt as Encrypt, or the derived key differs.
                string password = passPhrase[0].ToString() + passPhrase[1].ToString();

                byte[] initVectorBytes = Encoding.ASCII.GetBytes(_initVector);
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(password);
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

                PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(passPhrase, saltValueBytes, _hashAlgorithm, passwordIterations);
                // keySize must match the value given to Encrypt; 256 gives 32 bytes. Sizes
                // Rijndael rejects make CreateDecryptor throw.
                byte[] keyBytes = derivedPassword.GetBytes(keySize / 8);

                RijndaelManaged _rijndaelManaged = new RijndaelManaged();
                _rijndaelManaged.Mode = CipherMode.CBC;
                ICryptoTransform _rijndaelDecryptor = _rijndaelManaged.CreateDecryptor(keyBytes, initVectorBytes);

                // Buffer Stream Binding Data
                MemoryStream _memoryStream = new MemoryStream(cipherTextBytes);
                CryptoStream _cryptoStream = new CryptoStream(_memoryStream, _rijndaelDecryptor, CryptoStreamMode.Read);
                // Padding only ever adds bytes, so the plaintext fits in a buffer the size of the
                // ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                int decryptCount = _cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                _memoryStream.Close();
                _cryptoStream.Close();

                // decryptCount limits decoding to the bytes actually read, so the unused zero tail
                // of the buffer is left out.
                string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptCount);

                return plainText;
            }
            catch (Exception ex)
            {
                // Invalid Base64 input or a padding error during the read also ends up here.
                _errorMsg = ex.Message;
                return CRYPT_ERROR;
            }
        }
        #endregion
    }
}
