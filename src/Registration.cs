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
            "<RSAKeyValue><Modulus>146GAfCQw9JgOEErq275zK4aNvoHCVDpj4WMO/c8hFn58NB+dYro7jaWM1CysiI+c+E6409kJUag1n2dogQyRqGQn0S31gq5JqACJJRgAGsyLzj8cOQP5u8lMiwL9cX8Hg1z+lZSu2UWayv5DPZcrUU1EEKaKm0LnfWdCg2tiO59NrTA1v/hrukDksKyjhD/pkvZYFwlkoN5vUpnv/LsAciz+ieciHNaVdv13RMDRhO8SS38/j8RUucW497r47RVZq2sYS3d/SkbqOo0kmbZ8DQ9hU/bIJcVNZYaL5iRC1BwEldTNhvfyGPhLcSiMRGwD10kSGAkw/TLMaxkBX3Y/w==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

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
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PUBLIC_KEY);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(SIGNED_TEXT), Convert.FromBase64String(key.Trim()),
                        HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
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
