using System.Collections.Generic;

namespace MidaVel.Models
{
    /// <summary>
    /// The user's shipment counts per category and per return reason.
    /// </summary>
    public class ShimpmentsSummary
    {
        public MainSummary MainSummary { get; set; }
        public List<ReturnedReason> ReturnedReasons { get; set; }
    }
}
