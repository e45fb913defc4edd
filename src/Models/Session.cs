using SQLite;

namespace MidaVel.Models
{
    /// <summary>
    /// The logged-in session, kept in the local DB.
    /// </summary>
    [Table("Session")]
    public class Session
    {
        public string AccessToken { get; set; }
        public string Username { get; set; }
        [Ignore]
        public string Password { get; set; }
    }
}
