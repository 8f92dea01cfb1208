/*
 * Supplies a public key as a string.
 */
namespace IpAuditor.Client.Services
{
    public class PublicKeyProvider
    {
        public string GetPublicKey()
        {
            return null;
        }
    }
}
