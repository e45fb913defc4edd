/*
 * One tracking step as plain data: a Syncfusion progress-bar StepStatus plus display strings, the
 * audit date among them kept as text.
 */
using Syncfusion.XForms.ProgressBar;

namespace MidaVel.Models
{
    /// <summary>
    /// One tracking step of a shipment.
    /// </summary>
    public class History
    {
        public StepStatus StepStatus { get; set; }
        public string StatusName { get; set; }
        public string AuditDate { get; set; }
        public string TitleStatus { get; set; }
        public string Recipient { get; set; }
        public string RecipientName { get; set; }
    }
}
