/*
 * A certificate policy that accepts a server certificate only when the reported problem code is 0.
 */
namespace SyleTo.WebControls
{
    using System.Net;
    using System.Security.Cryptography.X509Certificates;

    public class TrustCertPolicy : ICertificatePolicy
    {
        public TrustCertPolicy()
        {
        }

        public bool CheckValidationResult(ServicePoint sp, X509Certificate certificate, WebRequest request, int problem)
        {
            return problem == 0;
        }
    }
}
