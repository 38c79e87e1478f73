/*
 * Searches the current user's personal certificate store for certificates whose subject name
 * contains the given text. It returns the first one with a private key, or null, and closes the
 * store on both paths.
 */
using System.Security.Cryptography.X509Certificates;

namespace FUSSoap.Fiscal
{
    public static class potpis
    {
        public static X509Certificate2 DohvatiCertifikat(string certificateSubject)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                // validOnly is false, so expired or untrusted certificates can be returned.
                foreach (X509Certificate2 certificate in store.Certificates.Find(X509FindType.FindBySubjectName, certificateSubject, false))
                {
                    if (certificate.HasPrivateKey)
                    {
                        return certificate;
                    }
                }
            }
            finally
            {
                store.Close();
            }
            return null;
        }
    }
}
