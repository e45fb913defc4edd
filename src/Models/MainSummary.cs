using SQLite;

namespace MidaVel.Models
{
    /// <summary>
    /// The user's shipment count per category, kept in the local DB.
    /// </summary>
    [Table("MainSummary")]
    public class MainSummary
    {
        public int AllShipments { get; set; }
        public int Delivered { get; set; }
        public int Returned { get; set; }
        public int Processing { get; set; }
    }
}
