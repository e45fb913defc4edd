using SQLite;

namespace MidaVel.Models
{
    /// <summary>
    /// The logged-in user, kept in the local DB.
    /// </summary>
    [Table("UserInfo")]
    public class UserInfo
    {
        public string Name { get; set; }
        public string ProfileImage { get; set; }
    }
}
