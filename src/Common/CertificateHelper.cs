using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace GARDANIA.RegoCheck.Common
{
    public static class CertificateHelper
    {
        public async static Task<X509Certificate2> GetCertificate()
        {
            if (App.Certificate != null)
                return App.Certificate;

            string certFileName = String.Empty;
#if __TEST__
            certFileName = "GARDANIA.RegoCheck.Droid.Content.oakgrs[test].p12";
#else
            certFileName = "GARDANIA.RegoCheck.Droid.Content.oakgrs.p12";
#endif

            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(certFileName);

            byte[] bytesInStream;

            using (var memoryStream = new MemoryStream())
            {
                await stream.CopyToAsync(memoryStream);
                bytesInStream = memoryStream.ToArray();
            }
            App.Certificate = new X509Certificate2(bytesInStream,
#if __TEST__
            "TEST_CERTIFICATE_PASSWORD"
#else
            "CERTIFICATE_PASSWORD"
#endif
            );



            return App.Certificate;
        }

        public static bool CanUseForRegoCheck(this X509Certificate2 cert)
        {
            if (cert.NotAfter < DateTime.Now || cert.NotBefore > DateTime.Now)
            {
                return false;
            }

            return true;
        }
    }
}
