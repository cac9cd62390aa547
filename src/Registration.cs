using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using WorkplaceAngel.Properties;

namespace WorkplaceAngel
{
    /// <summary>
    /// The registration number and the trial. A registration number is the vendor's RSA signature
    /// (SHA-256, PKCS #1 v1.5, in Base64) over a fixed text. Only the public key is held here, so
    /// a number can be checked but not made.
    /// </summary>
    public class Registration
    {
        public const int TRIAL_DAYS = 15;

        private const string SIGNED_TEXT = "WorkplaceAngel registration";

        private const string PUBLIC_KEY =
            "<RSAKeyValue><Modulus>l8WeHWeE9SD5RzsrMsyplv16xd18qakJseKRc50Er/m19v0+B07liinMYIiM4XpggvHgDRjyyGmYwJQGfpC1MYuEuY5j2igpHi3GeaE2JSLvCOG6VJtlJC4EHUHVS3OiApgNxVyiarIF8yShSsBNA0V15rXEJ3TgzkXo7QJ1d294nM4njgSL+kDVFoUnGx1Rfyc5lbwLaT9sN36CZMxYuqGJ8HyJs5mICCoQxGtMQJcRul+GE+i8shsuy3SzNtn5I4dAPplfZmyi0dDh4lPD/SN9XVfy0Tx74RtPs4Eev0GXYn62EYyBwKLpzCnD+NgIsVd0IRDnqMEeZm6qyxyg8w==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Keeps and saves key when it verifies, and tells whether it did.
        /// </summary>
        public bool Register(string key)
        {
            if (!Verify(key)) return false;
            Settings.Default.RegistrationNumber = key.Trim();
            Settings.Default.Save();
            return true;
        }

        /// <summary>
        /// True when the kept registration number verifies.
        /// </summary>
        public bool IsRegistered
        {
            get { return Verify(Settings.Default.RegistrationNumber); }
        }

        /// <summary>
        /// The trial's days left: 15 minus the whole days since the first start, which is kept
        /// the first time it is asked.
        /// </summary>
        public int DaysLeft
        {
            get
            {
                if (Settings.Default.FirstStartDate == "")
                {
                    Settings.Default.FirstStartDate = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    Settings.Default.Save();
                }
                DateTime firstStart = DateTime.ParseExact(Settings.Default.FirstStartDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                return TRIAL_DAYS - (DateTime.Today - firstStart).Days;
            }
        }

        private static bool Verify(string key)
        {
            try
            {
                byte[] signature = Convert.FromBase64String(key.Trim());
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PUBLIC_KEY);
                    // A signature is exactly as long as the key.
                    return signature.Length == rsa.KeySize / 8 &&
                        rsa.VerifyData(Encoding.UTF8.GetBytes(SIGNED_TEXT), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (FormatException)
            {
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
