/*
 * A list of shipments held under a single Shipments property.
 */
using System.Collections.Generic;

namespace MidaVel.Models
{
    public class ShipmentInfos
    {
        public List<ShipmentInfo> Shipments { get; set; }
    }
}
