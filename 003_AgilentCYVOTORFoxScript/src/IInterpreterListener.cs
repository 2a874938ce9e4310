using System;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace Agilent.CYVOTOR.FoxScript
{
    // PURPOSE:
    //    Responsible for maintaining the behavior of the message listener defined within the
    //    FoxScript interpreter 
    //    
    // PUBLIC INTERFACE:
    //
    //    string GetMessages:
    //        Purpose: Accessor to error message compostion
    //
    //    void Clear():
    //        Purpose: Refreshing error messages for new run
    //
    public interface IInterpreterListener
    {
        void Clear();
        string GetMessages();
        string GetInformational();
        string GetTrace();
        void Error(string msg);
        void Error(string msg, Exception e);
        void Error(string msg, CommonTree ast);
        void Error(string msg, int lineNumber);
        void Informational(string msg);
        void PostMessage();
        void PostMessage(string addition);
        void AddTrace(string str);
    }
}
