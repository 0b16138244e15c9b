using System;

namespace WpfApplication1.Security
{
    public class RALVIDOR_check_entry
    /*
     * 
     * In this class, the permitted domains, PC names and login names where the program can be started are passed in.
     * Then, we compare the current entry with these permitted entries.
     */

    {
        public bool CheckEntry(string[] sNetDomain, string[] sPCname, string[] sPCUser)
        {
            bool[] bCheck = new bool[3];

            // Both sides are upper-cased, so the match ignores case.
            string readConnectedPCname = Environment.MachineName.ToUpper();
            string readConnectedUsername = Environment.UserName.ToUpper();
            string readConnectedDomain = Environment.UserDomainName.ToUpper();

            foreach (string item in sNetDomain)
            {
                // A "*" acts as a wildcard only as the first entry; an empty list never sets the
                // flag, so entry is denied.
                if (item.ToUpper() == readConnectedDomain || sNetDomain[0] == "*")
                    bCheck[0] = true;
            }

            foreach (string item in sPCname)
            {
                if (item.ToUpper() == readConnectedPCname || sPCname[0] == "*")
                    bCheck[1] = true;
            }

            foreach (string item in sPCUser)
            {
                if (item.ToUpper() == readConnectedUsername || sPCUser[0] == "*")
                    bCheck[2] = true;
            }

            // Entry is allowed only when domain, PC name and login all match.
            if (bCheck[0] && bCheck[1] && bCheck[2])
                return true;
            else
                return false;
        }
    }
} //End Namespace
