namespace MidaVel.Models
{
    /// <summary>
    /// What the login call returns: the session, the user and the summary of the user's shipments.
    /// </summary>
    public class UserData
    {
        public Session Session { get; set; }
        public UserInfo UserInfo { get; set; }
        public ShimpmentsSummary ShimpmentsSummary { get; set; }
    }
}
