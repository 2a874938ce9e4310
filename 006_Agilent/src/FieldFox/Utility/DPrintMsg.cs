/*
 * Wraps DPrint with a per-instance name prefix and a trailing newline. The p0 and gp0 forms print
 * on id 0, which DPrint enables by default.
 */
using Agilent.FieldFox.Utility;

namespace Agilent.FieldFox.Utility
{
    public class DPrintMsg
    {
        /// <summary>
        /// Ids for DPrint.EnableID; all fall within its 100-entry table and stay off until enabled.
        /// </summary>
        public const int APP_GPSA_DPRINT_ID = 35;
        public const int FILITE_DPRINT_ID = 40;
        public const int FI_SA_DPRINT_ID = 43;
        public const int FIHW_DPRINT_ID = 44;
        public const int FI_NA_DPRINT_ID = 45;


        string m_name;
        int m_id;

        public DPrintMsg(int id, string name)
        {
            // The separator is added once here, so the name "SA" gives lines starting "SA: ".
            m_name = name + ": ";
            m_id = id;
        }

        #region MyPrint Emulation
        // NOTE: for display efficiency, all these functions have
        // a newline at the end of them.

        public void p(string s, params object[] o) { }
        public void p(string s) { }

        public void p0(string s, params object[] o)
        {
            DPrint.Print(0, m_name + s + "\n", o);
        }
        public void p0(string s)
        {
            DPrint.Print(0, m_name + s + "\n");
        }

        public void p1(string s, params object[] o) { }
        public void p1(string s) { }


        public static void gp0(string s, params object[] o) { DPrint.Print(0, s + "\n", o); }
        public static void gp0(string s) { DPrint.Print(0, s + "\n"); }

        public static void gp1(string s, params object[] o) { }
        public static void gp1(string s) { }

        public static void gp(string s, params object[] o) { }
        public static void gp(string s) { }
        #endregion
    }
}
