namespace Silverlight.Web
{
    /// <summary>
    /// One user row of a resource's applicant list (wn_gyzyfb sqyhm holds each as "yhm xm bm"):
    /// the resource pages fill it from that text or from the users found, and sq marks the rows
    /// that are ticked to be written back.
    /// </summary>
    public class ApplicantRecord
    {
        public bool sq
        {
            get;
            set;
        }
        public string yhm
        {
            get;
            set;
        }
        public string xm
        {
            get;
            set;
        }
        public string bm
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One department of a resource's applicant list, as the review and category pages read it
    /// back from sqyhm.
    /// </summary>
    public class ApplicantDepartment
    {
        public string bm
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One department row the share page offers; sq marks the ones ticked to be written into
    /// sqyhm.
    /// </summary>
    public class DepartmentEntry
    {
        public bool sq
        {
            get;
            set;
        }
        public string bmmc
        {
            get;
            set;
        }
    }
}
