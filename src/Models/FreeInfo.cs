using System.Collections.Generic;

namespace MidaVel.Models
{
    /// <summary>
    /// What anyone may see without logging in: the branches and the about text.
    /// </summary>
    public class FreeInfo
    {
        public List<Branch> Branches { get; set; }
        public string AboutUs { get; set; }
    }

    /// <summary>
    /// One branch, as the contact-us page shows it.
    /// </summary>
    public class Branch
    {
        public string Header { get; set; }
        public string BranchAddress { get; set; }
        public string EmailId { get; set; }
        public string PhoneNumber { get; set; }
        public string PinImage { get; set; }
    }
}
