using System.Collections.Generic;

namespace MidaVel.Models
{
    /// <summary>
    /// One shipment, with its tracking history when its details were asked for.
    /// </summary>
    public class ShipmentInfo
    {
        public string AWB { get; set; }
        public string ConsigneeName { get; set; }
        public string ToAddress { get; set; }
        public string ToCity { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string StatusName { get; set; }
        public bool IsPaid { get; set; }
        public List<History> Tracking { get; set; }
    }
}
