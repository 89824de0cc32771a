/*
 * Request body that carries a refresh token.
 */
namespace Models.VELTERIX
{
    public class V6RefreshToken
    {
        public string refresh_token { get; set; }
    }
}
