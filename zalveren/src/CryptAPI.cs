/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, deriving the key from a passphrase and
 * salt through PasswordDeriveBytes with SHA1, using a fixed IV, and carrying ciphertext as Base64.
 * Encrypt and Decrypt repeat the same derivation steps, so text only round-trips when both get the
 * same passphrase, salt, iteration count and key size. Encrypt lets exceptions reach the caller.
 * Decrypt catches them, returns a marker string and keeps the message in ErrorMsg. A private table
 * maps one-character codes to longer name strings, and both methods pass their salt argument
 * through it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace zalveren
{
    /// <summary>
    /// The only field that changes is _errorMsg; all others are readonly, so one instance can serve
    /// any number of calls, with ErrorMsg showing the latest failure written to it.
    /// </summary>
    public class CryptAPI
    {
        // 오픈 마켓 판매자 암/복호 키 확인용 값
        private readonly string AUCTION_CODE = "A";
        /// <summary>
        /// Each one-character code pairs with the name string below it. GetOpenMarketSaltValue
        /// compares codes with string ==, which is ordinal and case-sensitive, so "a" does not
        /// match "A".
        /// </summary>
        private readonly string AUCTION_NAME = "oepenMarket@_auction";

        private readonly string GMARKET_CODE = "G";
        private readonly string GMARKET_NAME = "oepenMarket@_gmarket";

        private readonly string GS_CODE = "S";
        private readonly string GS_NAME = "oepenMarket@_gsestore";

        private readonly string INTERPARK_CODE = "I";
        private readonly string INTERPARK_NAME = "oepenMarket@_interpark";

        private readonly string CYWORLD_CODE = "Y";
        private readonly string CYWORLD_NAME = "oepenMarket@_cyworld";

        private readonly string MPLE_CODE = "M";
        private readonly string MPLE_NAME = "oepenMarket@_mple";

        private readonly string SYNELIN_CODE = "E";
        private readonly string SYNELIN_NAME = "oepenMarket@_synelin";

        private readonly string DAUM_CODE = "D";
        private readonly string DAUM_NAME = "oepenMarket@_onket";

        private readonly string ELEVEN_CODE = "1";
        private readonly string ELEVEN_NAME = "oepenMarket@_elevenstreet";

        /// <summary>
        /// Converted with ASCII on every call, this value must yield exactly one cipher block, 16
        /// bytes for RijndaelManaged's default 128-bit block, or CreateEncryptor and
        /// CreateDecryptor throw. Changing it makes all earlier ciphertext undecryptable.
        /// </summary>
        private readonly string _initVector = "IV_PLACEHOLDER16";

        /// <summary>
        /// Passed to PasswordDeriveBytes by name. Encrypt and Decrypt both read this field, so they
        /// always derive keys with the same hash.
        /// </summary>
        private readonly string _hashAlgorithm = "SHA1";    // 암호화에 사용할 알고리즘 : 필수입니다.

        // 오류가 발생했을 경우 메시지가 저장됩니다.
        string _errorMsg = "";
        /// <summary>
        /// Decrypt writes the exception message here on failure and never clears it, so a message
        /// from an earlier failure can still be present after a later successful call; Encrypt
        /// never touches it.
        /// </summary>
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        public CryptAPI()
        {
        }

        /// <summary>
        /// Returns the name paired with a one-character code. Any other input returns an empty
        /// string, and so does null, because null equals none of the codes.
        /// </summary>
        private string GetOpenMarketSaltValue(string openMarketCode)
        {
            if (openMarketCode == AUCTION_CODE) { return AUCTION_NAME; }
            else if (openMarketCode == GMARKET_CODE) { return GMARKET_NAME; }
            else if (openMarketCode == GS_CODE) { return GS_NAME; }
            else if (openMarketCode == INTERPARK_CODE) { return INTERPARK_NAME; }
            else if (openMarketCode == CYWORLD_CODE) { return CYWORLD_NAME; }
            else if (openMarketCode == MPLE_CODE) { return MPLE_NAME; }
            else if (openMarketCode == SYNELIN_CODE) { return SYNELIN_NAME; }
            else if (openMarketCode == DAUM_CODE) { return DAUM_NAME; }
            else if (openMarketCode == ELEVEN_CODE) { return ELEVEN_NAME; }
            return "";
        }

        /// <summary>
        /// Encrypts specified plaintext using Rijndael symmetric key algorithm
        /// and returns a base64-encoded result.
        /// </summary>
        /// <param name="plainText">
        /// Plaintext value to be encrypted.
        /// </param>
        /// <param name="passPhrase">
        /// Passphrase from which a pseudo-random password will be derived. The
        /// derived password will be used to generate the encryption key.
        /// Passphrase can be any string. In this example we assume that this
        /// passphrase is an ASCII string.
        /// </param>
        /// <param name="saltValue">
        /// Salt value used along with passphrase to generate password. Salt can
        /// be any string. In this example we assume that salt is an ASCII string.
        /// </param>
        /// <param name="passwordIterations">
        /// Number of iterations used to generate password. One or two iterations
        /// should be enough.
        /// </param>
        /// <param name="keySize">
        /// Size of encryption key in bits. Allowed values are: 128, 192, and 256.
        /// Longer keys are more secure than shorter keys.
        /// </param>
        /// <returns>
        /// Encrypted value formatted as a base64-encoded string.
        /// </returns>
        public string Encrypt(string plainText,
                                     string passPhrase,
                                     string saltValue,
                                     int passwordIterations,
                                     int keySize)
        {
            // Steps run in this order: strings to bytes, key derived from passphrase and salt, CBC
            // encryption through a CryptoStream into memory, then Base64. Nothing is caught here,
            // so a null plainText or saltValue, an iteration count below 1, or a keySize that
            // gives anything other than 16, 24 or 32 key bytes throws to the caller. Example:
            // keySize 256 gives 256 / 8 = 32 key bytes.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(_initVector);
            // The key depends on these salt bytes, which are taken from saltValue as passed in,
            // before the reassignment below. Decrypt reads them at the same point; if either
            // method changed that, existing ciphertext would stop decrypting.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            // Plaintext is encoded as UTF-8, and Decrypt decodes with UTF-8 to match. The default
            // PKCS7 padding added at FlushFinalBlock rounds the output up to whole 16-byte blocks.
            // For example, 5 bytes become 16, 16 bytes become 32 because a full padding block is
            // added, and empty input becomes 16. These give 24, 44 and 24 Base64 characters.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            saltValue = GetOpenMarketSaltValue(saltValue);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and
            // salt value. The password will be created using the specified hash
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,
                                                                    saltValueBytes,
                                                                    _hashAlgorithm,
                                                                    passwordIterations);

            // Use the password to generate pseudo-random bytes for the key.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes,
                                                            initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                        encryptor,
                                                        CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // ToArray copied the ciphertext out before either stream was closed, so the order of
            // these closes does not affect the returned value.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// Decrypts specified ciphertext using Rijndael symmetric key algorithm.
        /// </summary>
        /// <param name="cipherText">
        /// Base64-formatted ciphertext value.
        /// </param>
        /// <param name="passPhrase">
        /// Passphrase from which a pseudo-random password will be derived. The
        /// derived password will be used to generate the encryption key.
        /// Passphrase can be any string. In this example we assume that this
        /// passphrase is an ASCII string.
        /// </param>
        /// <param name="saltValue">
        /// Salt value used along with passphrase to generate password. Salt can
        /// be any string. In this example we assume that salt is an ASCII string.
        /// </param>
        /// <param name="passwordIterations">
        /// Number of iterations used to generate password. One or two iterations
        /// should be enough.
        /// </param>
        /// <param name="keySize">
        /// Size of encryption key in bits. Allowed values are: 128, 192, and 256.
        /// Longer keys are more secure than shorter keys.
        /// </param>
        /// <returns>
        /// Decrypted string value.
        /// </returns>
        /// <remarks>
        /// Most of the logic in this function is similar to the Encrypt
        /// logic. In order for decryption to work, all parameters of this function
        /// - except cipherText value - must match the corresponding parameters of
        /// the Encrypt function which was called to generate the
        /// ciphertext.
        /// </remarks>
        public string Decrypt(string cipherText,
                                     string passPhrase,
                                     string saltValue,
                                     int passwordIterations,
                                     int keySize)
        {
            // Every step runs inside the try. Invalid Base64 throws a FormatException. A
            // mismatched passphrase, salt, iteration count or key size usually fails with a
            // padding CryptographicException when the final block is read. These, and a null
            // argument, all end in the catch below instead of reaching the caller. For example,
            // text from Encrypt(p, pass, "A", 2, 256) comes back only from Decrypt(c, pass, "A",
            // 2, 256).
            try
            {
                // Convert strings defining encryption key characteristics into byte
                // arrays. Let us assume that strings only contain ASCII values.
                // If strings include Unicode characters, use Unicode, UTF7, or UTF8
                // encoding.
                byte[] initVectorBytes = Encoding.ASCII.GetBytes(_initVector);
                // The salt must be converted exactly as in Encrypt, as the ASCII bytes of the raw
                // argument read before the reassignment below, because it feeds the key.
                byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

                // Convert our ciphertext into a byte array.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);



                saltValue = GetOpenMarketSaltValue(saltValue);

                // First, we must create a password, from which the key will be
                // derived. This password will be generated from the specified
                // passphrase and salt value. The password will be created using
                // the specified hash algorithm. Password creation can be done in
                // several iterations.
                PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase,
                                                                       saltValueBytes,
                                                                       _hashAlgorithm,
                                                                       passwordIterations);

                // Use the password to generate pseudo-random bytes for the encryption
                // key. Specify the size of the key in bytes (instead of bits).
                byte[] keyBytes = password.GetBytes(keySize / 8);

                // Create uninitialized Rijndael encryption object.
                RijndaelManaged symmetricKey = new RijndaelManaged();

                // It is reasonable to set encryption mode to Cipher Block Chaining
                // (CBC). Use default options for other symmetric key parameters.
                symmetricKey.Mode = CipherMode.CBC;

                // Generate decryptor from the existing key bytes and initialization
                // vector. Key size will be defined based on the number of the key
                // bytes.
                ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes,
                                                                 initVectorBytes);

                // Define memory stream which will be used to hold encrypted data.
                MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

                // Define cryptographic stream (always use Read mode for decryption).
                CryptoStream cryptoStream = new CryptoStream(memoryStream,
                                                            decryptor,
                                                            CryptoStreamMode.Read);

                // Since at this point we don't know what the size of decrypted data
                // will be, allocate the buffer long enough to hold ciphertext;
                // plaintext is never longer than ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                // Start decrypting.
                int decryptedByteCount = cryptoStream.Read(plainTextBytes,
                                                            0,
                                                            plainTextBytes.Length);

                // Close both streams.
                memoryStream.Close();
                // The count returned by Read bounds the UTF-8 decode below, so unused bytes at the
                // end of the buffer never reach the string. For example, a 32-byte ciphertext gets
                // a 32-byte buffer, and if 20 bytes come back, only those 20 are decoded.
                cryptoStream.Close();

                // Convert decrypted data into a string.
                // Let us assume that the original plaintext string was UTF8-encoded.
                string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);


                // Return decrypted string.
                return plainText;
            }
            catch (Exception e) // 오류 발생곳, 오류메시지를 저장합니다.
            {
                // Only the message text is kept; the exception type and stack trace are dropped.
                _errorMsg = e.Message;
                // Callers detect failure by comparing the result with this exact string, then read
                // ErrorMsg for the reason.
                return "ERROR!";
            }
        }
    }
}
