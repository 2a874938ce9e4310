/*
 * Drives an external splash screen by sending tag commands such as <PMSG=ON,text/> through
 * DPrint.SplashScreen, so nothing appears unless DPrint's socket is connected. The properties have
 * setters only, and each set sends one command immediately.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Agilent.FieldFox.Utility
{
    public static class SplashScreen
    {
        public static void ReportFatalError(string text)
        {
            AppendLogWindow(text);
        }
        /// <summary>
        /// Adds the text to the log, then makes the log window visible.
        /// </summary>
        public static void AppendLogWindow(string text)
        {
            DPrint.SplashScreen("<LOG={0}/>", text);
            DPrint.SplashScreen("<SHOWLOGWINDOW=1/>");
        }

        public static void ClearLogWindow()
        {
            DPrint.SplashScreen("<CLEARLOG/>");
        }

        /// <summary>
        /// Joins the items with commas: "ADDTEXT" with a and b gives &lt;ADDTEXT=a,b/&gt;. With no
        /// items, the Remove takes off the '=' instead, giving &lt;ADDTEXT/&gt;.
        /// </summary>
        static string FmtCmd(string name, IEnumerable<string> items)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<{0}=", name);
            foreach (string s in items)
            {
                sb.Append(s);
                sb.Append(",");
            }
            sb.Remove(sb.Length - 1, 1);
            sb.Append("/>");
            return sb.ToString();
        }

        public static void SetAdditionalText(IEnumerable<string> items)
        {
            DPrint.SplashScreen(FmtCmd("ADDTEXT", items));
        }

        public static void SetDescriptionText(IEnumerable<string> items)
        {
            DPrint.SplashScreen(FmtCmd("PDESC2", items));
        }

        public static string Model
        {
            set { DPrint.SplashScreen("<PNAME={0}/>", value); }
        }

        public static string SerialNumber
        {
            set { DPrint.SplashScreen("<PSER={0}/>", value); }
        }
        public static string Description
        {
            set { DPrint.SplashScreen("<PDESC={0}/>", value); }
        }
        public static string Url
        {
            set { DPrint.SplashScreen("<PURL={0}/>", value); }
        }

        public static string Version
        {
            set { DPrint.SplashScreen("<PVER={0}/>", value); }
        }
        public static string Copyright
        {
            set { DPrint.SplashScreen("<PCPR={0}/>", value); }
        }
        public static string StatusMsg
        {
            set { DPrint.SplashScreen("<PMSG=ON,{0}/>", value); }
        }

        public static int ProgressBarValue
        {
            set { DPrint.SplashScreen("<PBAR=ON,{0}/>", value); }
        }

        public static void ProgressBarOff()
        {
            DPrint.SplashScreen("<PBAR=OFF,0/>");
        }

        /// <summary>
        /// The bar is first set to beginval, then an automatic run from beginval to endval over
        /// duration is requested.
        /// </summary>
        public static void ProgressBarAuto(int duration, int beginval, int endval)
        {
            ProgressBarValue = beginval;
            DPrint.SplashScreen("<PBAUTO={0},{1},{2}/>", duration, beginval, endval);
        }
    }
}
