using SQLite;

namespace MidaVel.Models
{
    /// <summary>
    /// A reason that returned shipments give, with how many give it, kept in the local DB.
    /// </summary>
    [Table("ReturnedReason")]
    public class ReturnedReason
    {
        public string Reason { get; set; }
        public int Count { get; set; }
    }
}
