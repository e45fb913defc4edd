using System;

namespace MidaVel.Models
{
    /// <summary>
    /// The date range that a shipments call asks for.
    /// </summary>
    public class ShipmentInquiry
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
