/*
 * Gives callers short print helpers over DPrint, and a SplashScreen facade for the splash screen.
 * p0 and gp0 forward to DPrint.Print under id 0 with a newline added, and p0 also prefixes the
 * name given to the constructor. The p1, gp1, p and gp methods have empty bodies. SplashScreen
 * turns each property set or method call into a small tag line sent through DPrint.SplashScreen,
 * so nothing shows unless DPrint's socket is open.
 */
using System;
using System.Diagnostics;

namespace Agilent.FieldFox.Utility
{
    public class DPrintMsg
    {
        /// <summary>
        /// These ids fall within DPrint's 100-slot table. They print only after DPrint.EnableID
        /// turns them on, since only id 0 starts enabled.
        /// </summary>
        public const int APP_GPSA_DPRINT_ID = 35;
        public const int FILITE_DPRINT_ID = 40;
        public const int FI_SA_DPRINT_ID  = 43;
        public const int FIHW_DPRINT_ID  = 44;
        public const int FI_NA_DPRINT_ID  = 45;

        private string m_name;
        private int m_id;

        public DPrintMsg(int id, string name)
        {
            m_name = name + ": ";
            m_id = id;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are removed at compile time
        /// unless the calling code defines IMPLEMENTED.
        /// </summary>
        [Conditional("IMPLEMENTED")]
        public void p(string s, params object[] o)
        {
        }

        [Conditional("IMPLEMENTED")]
        public void p(string s)
        {
        }


        /// <summary>
        /// Always uses id 0, which starts enabled, so it prints whenever an output is switched on.
        /// </summary>
        public void p0(string s, params object[] o)
        {
            DPrint.Print(0, m_name + s + "\n", o);
        }

        public void p0(string s)
        {
            DPrint.Print(0, m_name + s + "\n");
        }

        public void p1(string s, params object[] o)
        {
        }

        public void p1(string s)
        {
        }

        public static void gp0(string s, params object[] o)
        {
            DPrint.Print(0, s + "\n", o);
        }

        public static void gp0(string s)
        {
            DPrint.Print(0, s + "\n");
        }

        public static void gp1(string s, params object[] o)
        {
        }

        public static void gp1(string s)
        {
        }

        [Conditional("IMPLEMENTED")]
        public static void gp(string s, params object[] o)
        {
        }

        [Conditional("IMPLEMENTED")]
        public static void gp(string s)
        {
        }
    }

    public static class SplashScreen
    {
        public static void AppendLogWindow(string text)
        {
            DPrint.SplashScreen("<LOG={0}/>", text);
            DPrint.SplashScreen("<SHOWLOGWINDOW=1/>");
        }

        public static string Model
        {
            set
            {
                DPrint.SplashScreen("<PNAME={0}/>", value);
            }
        }
        public static string Description
        {
            set
            {
                DPrint.SplashScreen("<PDESC={0}/>", value);
            }
        }
        public static string Url
        {
            set
            {
                DPrint.SplashScreen("<PURL={0}/>", value);
            }
        }
        public static string Version
        {
            set
            {
                DPrint.SplashScreen("<PVER={0}/>", value);
            }
        }
        public static string Copyright
        {
            set
            {
                DPrint.SplashScreen("<PCPR={0}/>", value);
            }
        }

        /// <summary>
        /// Each set sends the text inside a PMSG tag; setting "" sends an empty message, which
        /// ClearStorage does at the end of its run.
        /// </summary>
        public static string StatusMsg
        {
            set
            {
                DPrint.SplashScreen("<PMSG=ON,{0}/>", value);
            }
        }
        public static int ProgressBarValue
        {
            set
            {
                DPrint.SplashScreen("<PBAR=ON,{0}/>", value);
            }
        }
        public static void ProgressBarOff()
        {
            DPrint.SplashScreen("<PBAR=OFF,0/>");
        }

        /// <summary>
        /// Sends the start value as a plain PBAR tag first, then the PBAUTO tag with duration,
        /// start and end.
        /// </summary>
        public static void ProgressBarAuto(int duration, int beginval, int endval)
        {
            ProgressBarValue = beginval;
            DPrint.SplashScreen("<PBAUTO={0},{1},{2}/>", duration,beginval,endval);
        }
    }
}
