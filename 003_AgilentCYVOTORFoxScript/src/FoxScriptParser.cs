using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;

using Antlr.Runtime.Tree;

#pragma warning disable 168, 219
#pragma warning disable 162
namespace Agilent.CYVOTOR.FoxScript
{
[System.CLSCompliant(false)]
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.3 Nov 30, 2010 12:45:30")]
public class FoxScriptParser : Parser
{
    internal static readonly string[] tokenNames = new string[] {
        "<invalid>", "<EOR>", "<DOWN>", "<UP>", "ARGS", "FIELDS", "BLOCK", "CALL", "PARMS", "FUNC", "OBJCALL", "GUI", "SYSTEM", "COMPLEX", "IF", "SWITCH", "CASE", "BREAK", "ELSE", "ASSIGN", "PRINT", "WHILE", "FOR", "RETURN", "DEF", "ADD", "POW", "SUB", "MUL", "DIV", "EQ", "GTEQ", "LTEQ", "NEQ", "LT", "GT", "PI", "NLOG", "CLASS", "PRIVATE", "DOT", "NEW", "DELETE", "NULL", "FORM", "BUTTON", "CHECKBOX", "COMBOBOX", "LABEL", "LISTBOX", "LISTVIEW", "NUMERICUPDOWN", "PANEL", "PICTUREBOX", "PROGRESSBAR", "RADIOBUTTON", "SPLITTER", "TABCONTROL", "TEXTBOX", "TRACKBAR", "TREEVIEW", "DATETIME", "GRID", "FILELIST", "STRINGEDIT", "GRAPH", "METER", "NAMEAS", "SAMEAS", "MODE", "MENU", "MATH", "CAL", "SCREEN", "CONTROL", "IO", "USB", "SYS", "ARRAY", "DICTIONARY", "NL", "ID", "INTEGER", "CHAR", "FLOAT", "BOOLEAN", "STRING", "HEXNUM", "ESC_SEQ", "SIGN", "INT", "EXPONENT", "COMMENT", "WS", "HEX_DIGIT", "UNICODE_ESC", "OCTAL_ESC", "'('", "','", "')'", "';'", "'['", "']'", "'{'", "'}'", "':'"
    };

    private static readonly bool[] decisionCanBacktrack = new bool[0];

    public const int EOF=-1;
    public const int T__97=97;
    public const int T__98=98;
    public const int T__99=99;
    public const int T__100=100;
    public const int T__101=101;
    public const int T__102=102;
    public const int T__103=103;
    public const int T__104=104;
    public const int T__105=105;
    public const int ARGS=4;
    public const int FIELDS=5;
    public const int BLOCK=6;
    public const int CALL=7;
    public const int PARMS=8;
    public const int FUNC=9;
    public const int OBJCALL=10;
    public const int GUI=11;
    public const int SYSTEM=12;
    public const int COMPLEX=13;
    public const int IF=14;
    public const int SWITCH=15;
    public const int CASE=16;
    public const int BREAK=17;
    public const int ELSE=18;
    public const int ASSIGN=19;
    public const int PRINT=20;
    public const int WHILE=21;
    public const int FOR=22;
    public const int RETURN=23;
    public const int DEF=24;
    public const int ADD=25;
    public const int POW=26;
    public const int SUB=27;
    public const int MUL=28;
    public const int DIV=29;
    public const int EQ=30;
    public const int GTEQ=31;
    public const int LTEQ=32;
    public const int NEQ=33;
    public const int LT=34;
    public const int GT=35;
    public const int PI=36;
    public const int NLOG=37;
    public const int CLASS=38;
    public const int PRIVATE=39;
    public const int DOT=40;
    public const int NEW=41;
    public const int DELETE=42;
    public const int NULL=43;
    public const int FORM=44;
    public const int BUTTON=45;
    public const int CHECKBOX=46;
    public const int COMBOBOX=47;
    public const int LABEL=48;
    public const int LISTBOX=49;
    public const int LISTVIEW=50;
    public const int NUMERICUPDOWN=51;
    public const int PANEL=52;
    public const int PICTUREBOX=53;
    public const int PROGRESSBAR=54;
    public const int RADIOBUTTON=55;
    public const int SPLITTER=56;
    public const int TABCONTROL=57;
    public const int TEXTBOX=58;
    public const int TRACKBAR=59;
    public const int TREEVIEW=60;
    public const int DATETIME=61;
    public const int GRID=62;
    public const int FILELIST=63;
    public const int STRINGEDIT=64;
    public const int GRAPH=65;
    public const int METER=66;
    public const int NAMEAS=67;
    public const int SAMEAS=68;
    public const int MODE=69;
    public const int MENU=70;
    public const int MATH=71;
    public const int CAL=72;
    public const int SCREEN=73;
    public const int CONTROL=74;
    public const int IO=75;
    public const int USB=76;
    public const int SYS=77;
    public const int ARRAY=78;
    public const int DICTIONARY=79;
    public const int NL=80;
    public const int ID=81;
    public const int INTEGER=82;
    public const int CHAR=83;
    public const int FLOAT=84;
    public const int BOOLEAN=85;
    public const int STRING=86;
    public const int HEXNUM=87;
    public const int ESC_SEQ=88;
    public const int SIGN=89;
    public const int INT=90;
    public const int EXPONENT=91;
    public const int COMMENT=92;
    public const int WS=93;
    public const int HEX_DIGIT=94;
    public const int UNICODE_ESC=95;
    public const int OCTAL_ESC=96;

    private Interpreter interp;
    private Scope currentScope;

        public FoxScriptParser(ITokenStream input)
    		: this(input, new RecognizerSharedState()) {
        }

        public FoxScriptParser(ITokenStream input, RecognizerSharedState state)
    		: base(input, state) {

            ITreeAdaptor newTreeAdaptor = null;
            this.adaptor = newTreeAdaptor != null ? newTreeAdaptor : new CommonTreeAdaptor();

        }

	private ITreeAdaptor adaptor;
	public virtual ITreeAdaptor TreeAdaptor
	{
		get { return adaptor; }
		set { this.adaptor = value; }
	}

    public override string[] TokenNames {
		get { return FoxScriptParser.tokenNames; }
    }

    public override string GrammarFileName {
		get { return "C:\\tfworkspaces\\Projects\\Magellan\\src\\CYVOTOR\\FoxScript\\Grammar\\FoxScript.g";}
    }

    public FoxScriptParser(ITokenStream tokenStream, Interpreter interpreter):
        base(tokenStream)
    {
        interp = interpreter;
        currentScope = interp.GlobalScope;
    }
    
    public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e) {
    	this.GetErrorHeader(e);
    	string msg = this.GetErrorMessage(e, tokenNames);
        interp.listener.Error("parser:"+msg, e.Line);
    }
          
    public override void EmitErrorMessage(string msg) {
        interp.listener.Error("parser:"+msg);
    }

    public FoxScriptParser.program_return Program()
    {
        return program();
    }
    
    // $ANTLR start "program"
    [GrammarRule("program")]
    private FoxScriptParser.program_return program()
    {
        FoxScriptParser.program_return retval = new FoxScriptParser.program_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken blockToken = null;
        IToken EOF4 = null;
        FoxScriptParser.functionDefinition_return functionDefinition1 = default(FoxScriptParser.functionDefinition_return);

        FoxScriptParser.classDefinition_return classDefinition2 = default(FoxScriptParser.classDefinition_return);

        FoxScriptParser.statement_return statement3 = default(FoxScriptParser.statement_return);

        RewriteRuleTokenStream stream_EOF = new RewriteRuleTokenStream(adaptor,"token EOF");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
        RewriteRuleSubtreeStream stream_functionDefinition = new RewriteRuleSubtreeStream(adaptor,"rule functionDefinition");
        RewriteRuleSubtreeStream stream_classDefinition = new RewriteRuleSubtreeStream(adaptor,"rule classDefinition");
        try 
    	{
            while (true)
            {
                int alt1 = 2;
                int LA1_0 = input.LA(1);

                if ( ((LA1_0 >= IF && LA1_0 <= SWITCH) || (LA1_0 >= PRINT && LA1_0 <= DEF) || LA1_0 == CLASS || (LA1_0 >= NL && LA1_0 <= ID)) )
                {
                    alt1 = 1;
                }
                if (alt1 != 1)
                {
                    break;
                }

                int choice1 = 3;
                switch (input.LA(1))
                {
                case DEF:
                    choice1 = 1;
                    break;
                case CLASS:
                    choice1 = 2;
                    break;
                case IF:
                case SWITCH:
                case PRINT:
                case WHILE:
                case FOR:
                case RETURN:
                case NL:
                case ID:
                    choice1 = 3;
                    break;
                default:
                    NoViableAltException nvae_d1s0 =
                        new NoViableAltException("", 1, 0, input);

                    throw nvae_d1s0;
                }

                switch (choice1)
                {
                    case 1 :
                        {
                            PushFollow(Follow._functionDefinition_in_program1255);
                            functionDefinition1 = functionDefinition();
                            PopFollow();

                            stream_functionDefinition.Add(functionDefinition1.Tree);
                        }
                        break;
                    case 2 :
                        {
                            PushFollow(Follow._classDefinition_in_program1259);
                            classDefinition2 = classDefinition();
                            PopFollow();

                            stream_classDefinition.Add(classDefinition2.Tree);
                        }
                        break;
                    case 3 :
                        {
                            PushFollow(Follow._statement_in_program1263);
                            statement3 = statement();
                            PopFollow();

                            stream_statement.Add(statement3.Tree);
                        }
                        break;
                }
            }

            EOF4=(IToken)Match(input,EOF,Follow._EOF_in_program1268); 
            stream_EOF.Add(EOF4);

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                object root_1 = (object)adaptor.Nil();
                root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, blockToken, "Block"), root_1);

                while ( stream_statement.HasNext )
                {
                    adaptor.AddChild(root_1, stream_statement.NextTree());
                }
                stream_statement.Reset();

                adaptor.AddChild(root_0, root_1);
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "program"

    // $ANTLR start "functionDefinition"
    [GrammarRule("functionDefinition")]
    private FoxScriptParser.functionDefinition_return functionDefinition()
    {
        FoxScriptParser.functionDefinition_return retval = new FoxScriptParser.functionDefinition_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken DEF5 = null;
        IToken NL6 = null;
        IToken ID7 = null;
        IToken NL8 = null;
        IToken char_literal9 = null;
        IToken char_literal11 = null;
        IToken char_literal13 = null;
        FoxScriptParser.slist_return catchBody = default(FoxScriptParser.slist_return);

        FoxScriptParser.slist_return slist10 = default(FoxScriptParser.slist_return);

        FoxScriptParser.vardef_return vardef12 = default(FoxScriptParser.vardef_return);

        FoxScriptParser.vardef_return vardef14 = default(FoxScriptParser.vardef_return);

        RewriteRuleTokenStream stream_DEF = new RewriteRuleTokenStream(adaptor,"token DEF");
        RewriteRuleTokenStream stream_NL = new RewriteRuleTokenStream(adaptor,"token NL");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_99 = new RewriteRuleTokenStream(adaptor,"token 99");
        RewriteRuleTokenStream stream_98 = new RewriteRuleTokenStream(adaptor,"token 98");
        RewriteRuleTokenStream stream_97 = new RewriteRuleTokenStream(adaptor,"token 97");
        RewriteRuleSubtreeStream stream_slist = new RewriteRuleSubtreeStream(adaptor,"rule slist");
        RewriteRuleSubtreeStream stream_vardef = new RewriteRuleSubtreeStream(adaptor,"rule vardef");
        try 
    	{
            DEF5=(IToken)Match(input,DEF,Follow._DEF_in_functionDefinition1325); 
            stream_DEF.Add(DEF5);

            int alt2 = 2;
            int LA2_0 = input.LA(1);

            if ( (LA2_0 == NL) )
            {
                alt2 = 1;
            }
            switch (alt2) 
            {
                case 1 :
                    {
                        NL6=(IToken)Match(input,NL,Follow._NL_in_functionDefinition1327); 
                        stream_NL.Add(NL6);
                    }
                    break;
            }

            ID7=(IToken)Match(input,ID,Follow._ID_in_functionDefinition1330); 
            stream_ID.Add(ID7);

            int alt3 = 2;
            int LA3_0 = input.LA(1);

            if ( (LA3_0 == NL) )
            {
                alt3 = 1;
            }
            switch (alt3) 
            {
                case 1 :
                    {
                        NL8=(IToken)Match(input,NL,Follow._NL_in_functionDefinition1332); 
                        stream_NL.Add(NL8);
                    }
                    break;
            }

            //scope to be added to the owning scope, currently set as current scope.
            FunctionSymbol function = new FunctionSymbol((ID7!=null?ID7.Text:null), currentScope); 
            currentScope.Define(function);
            currentScope = function;
            
            char_literal9=(IToken)Match(input,97,Follow._97_in_functionDefinition1353); 
            stream_97.Add(char_literal9);

            int alt5 = 2;
            int LA5_0 = input.LA(1);

            if ( (LA5_0 == PRIVATE || LA5_0 == ID) )
            {
                alt5 = 1;
            }
            switch (alt5) 
            {
                case 1 :
                    {
                        PushFollow(Follow._vardef_in_functionDefinition1356);
                        vardef12 = vardef();
                        PopFollow();

                        stream_vardef.Add(vardef12.Tree);
                        while (true)
                        {
                            int alt4 = 2;
                            int LA4_0 = input.LA(1);

                            if ( (LA4_0 == 98) )
                            {
                                alt4 = 1;
                            }
                            if (alt4 != 1)
                            {
                                break;
                            }

                            char_literal11=(IToken)Match(input,98,Follow._98_in_functionDefinition1359); 
                            stream_98.Add(char_literal11);

                            PushFollow(Follow._vardef_in_functionDefinition1361);
                            vardef14 = vardef();
                            PopFollow();

                            stream_vardef.Add(vardef14.Tree);
                        }
                    }
                    break;
            }

            char_literal13=(IToken)Match(input,99,Follow._99_in_functionDefinition1368);  
            stream_99.Add(char_literal13);

            currentScope = new LocalScope(function);
            
            PushFollow(Follow._slist_in_functionDefinition1377);
            slist10 = slist();
            PopFollow();

            stream_slist.Add(slist10.Tree);
            int alt7 = 2;
            alt7 = dfa7.Predict(input);
            switch (alt7) 
            {
                case 1 :
                    {
                        PushFollow(Follow._slist_in_functionDefinition1381);
                        catchBody = slist();
                        PopFollow();

                        stream_slist.Add(catchBody.Tree);
                    }
                    break;
            }

            //Sets the function block and the catch block to their corresponding scope and variables.
            function.BlockAST = (FoxScriptAST) (slist10 != null ? ((object)slist10.Tree) : null);
            function.CatchAST = (FoxScriptAST) (catchBody != null ? ((object)catchBody.Tree) : null);
            currentScope = currentScope.GetEnclosingScope();
            currentScope = currentScope.GetEnclosingScope();

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                root_0 = null;
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "functionDefinition"

    // $ANTLR start "assign"
    [GrammarRule("assign")]
    private FoxScriptParser.assign_return assign()
    {
        FoxScriptParser.assign_return retval = new FoxScriptParser.assign_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken assignLabel = null;
        IToken ASSIGN16 = null;
        FoxScriptParser.qid_return qid15 = default(FoxScriptParser.qid_return);

        FoxScriptParser.expr_return expr17 = default(FoxScriptParser.expr_return);

        RewriteRuleTokenStream stream_ASSIGN = new RewriteRuleTokenStream(adaptor,"token ASSIGN");
        RewriteRuleSubtreeStream stream_qid = new RewriteRuleSubtreeStream(adaptor,"rule qid");
        RewriteRuleSubtreeStream stream_expr = new RewriteRuleSubtreeStream(adaptor,"rule expr");
        try 
    	{
            PushFollow(Follow._qid_in_assign1412);
            qid15 = qid();
            PopFollow();

            stream_qid.Add(qid15.Tree);
            ASSIGN16=(IToken)Match(input,ASSIGN,Follow._ASSIGN_in_assign1415); 
            stream_ASSIGN.Add(ASSIGN16);

            PushFollow(Follow._expr_in_assign1417);
            expr17 = expr();
            PopFollow();

            stream_expr.Add(expr17.Tree);

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                object root_1 = (object)adaptor.Nil();
                root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(ASSIGN, assignLabel, "Assign"), root_1);

                adaptor.AddChild(root_1, stream_qid.NextTree());
                adaptor.AddChild(root_1, stream_expr.NextTree());

                adaptor.AddChild(root_0, root_1);
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "assign"

    // $ANTLR start "statement"
    [GrammarRule("statement")]
    private FoxScriptParser.statement_return statement()
    {
        FoxScriptParser.statement_return retval = new FoxScriptParser.statement_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken s = null;
        IToken sub = null;
        IToken char_literal19 = null;
        IToken char_literal28 = null;
        IToken char_literal20 = null;
        IToken char_literal21 = null;
        IToken char_literal22 = null;
        IToken char_literal23 = null;
        IToken char_literal25 = null;
        IToken NL29 = null;
        IToken ELSE30 = null;
        IToken char_literal31 = null;
        IToken char_literal32 = null;
        IToken char_literal33 = null;
        IToken NL39 = null;
        IToken CASE40 = null;
        IToken char_literal41 = null;
        IToken char_literal42 = null;
        IToken NL45 = null;
        IToken char_literal46 = null;
        IToken char_literal48 = null;
        IToken char_literal26 = null;
        IToken char_literal51 = null;
        IToken char_literal53 = null;
        IToken char_literal54 = null;
        IToken char_literal56 = null;
        IToken char_literal60 = null;
        IToken NL61 = null;
        FoxScriptParser.slist_return ifBlock = default(FoxScriptParser.slist_return);

        FoxScriptParser.slist_return el = default(FoxScriptParser.slist_return);

        FoxScriptParser.expr_return cond = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return cases = default(FoxScriptParser.expr_return);

        FoxScriptParser.slist_return list = default(FoxScriptParser.slist_return);
        System.Collections.Generic.List<object> list_cases = new System.Collections.Generic.List<object>();
        System.Collections.Generic.List<object> list_list = new System.Collections.Generic.List<object>();

        FoxScriptParser.expr_return expr24 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr34 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr52 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr59 = default(FoxScriptParser.expr_return);

        FoxScriptParser.assign_return assign18 = default(FoxScriptParser.assign_return);

        FoxScriptParser.call_return call27 = default(FoxScriptParser.call_return);

        FoxScriptParser.assign_return a = default(FoxScriptParser.assign_return);

        FoxScriptParser.expr_return b = default(FoxScriptParser.expr_return);

        FoxScriptParser.assign_return c = default(FoxScriptParser.assign_return);

        FoxScriptParser.slist_return slist55 = default(FoxScriptParser.slist_return);

        FoxScriptParser.slist_return slist57 = default(FoxScriptParser.slist_return);

        RewriteRuleTokenStream stream_97 = new RewriteRuleTokenStream(adaptor,"token 97");
        RewriteRuleTokenStream stream_WHILE = new RewriteRuleTokenStream(adaptor,"token WHILE");
        RewriteRuleTokenStream stream_SWITCH = new RewriteRuleTokenStream(adaptor,"token SWITCH");
        RewriteRuleTokenStream stream_ELSE = new RewriteRuleTokenStream(adaptor,"token ELSE");
        RewriteRuleTokenStream stream_RETURN = new RewriteRuleTokenStream(adaptor,"token RETURN");
        RewriteRuleTokenStream stream_CASE = new RewriteRuleTokenStream(adaptor,"token CASE");
        RewriteRuleTokenStream stream_FOR = new RewriteRuleTokenStream(adaptor,"token FOR");
        RewriteRuleTokenStream stream_NL = new RewriteRuleTokenStream(adaptor,"token NL");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_104 = new RewriteRuleTokenStream(adaptor,"token 104");
        RewriteRuleTokenStream stream_PRINT = new RewriteRuleTokenStream(adaptor,"token PRINT");
        RewriteRuleTokenStream stream_103 = new RewriteRuleTokenStream(adaptor,"token 103");
        RewriteRuleTokenStream stream_102 = new RewriteRuleTokenStream(adaptor,"token 102");
        RewriteRuleTokenStream stream_99 = new RewriteRuleTokenStream(adaptor,"token 99");
        RewriteRuleTokenStream stream_101 = new RewriteRuleTokenStream(adaptor,"token 101");
        RewriteRuleTokenStream stream_100 = new RewriteRuleTokenStream(adaptor,"token 100");
        RewriteRuleTokenStream stream_IF = new RewriteRuleTokenStream(adaptor,"token IF");
        RewriteRuleSubtreeStream stream_call = new RewriteRuleSubtreeStream(adaptor,"rule call");
        RewriteRuleSubtreeStream stream_assign = new RewriteRuleSubtreeStream(adaptor,"rule assign");
        RewriteRuleSubtreeStream stream_expr = new RewriteRuleSubtreeStream(adaptor,"rule expr");
        RewriteRuleSubtreeStream stream_slist = new RewriteRuleSubtreeStream(adaptor,"rule slist");
        try 
    	{
            int alt14 = 9;
            alt14 = dfa14.Predict(input);
            switch (alt14) 
            {
                case 1 :
                    {
                    	PushFollow(Follow._assign_in_statement1454);
                    	assign18 = assign();
                    	PopFollow();

                    	stream_assign.Add(assign18.Tree);
                    	char_literal19=(IToken)Match(input,100,Follow._100_in_statement1456);  
                    	stream_100.Add(char_literal19);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    adaptor.AddChild(root_0, stream_assign.NextTree());
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 2 :
                    {
                    	PushFollow(Follow._call_in_statement1505);
                    	call27 = call();
                    	PopFollow();

                    	stream_call.Add(call27.Tree);
                    	char_literal28=(IToken)Match(input,100,Follow._100_in_statement1506);  
                    	stream_100.Add(char_literal28);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    adaptor.AddChild(root_0, stream_call.NextTree());
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 3 :
                    {
                    	s=(IToken)Match(input,PRINT,Follow._PRINT_in_statement1576); 
                    	stream_PRINT.Add(s);

                    	int alt7 = 2;
                    	int LA7_0 = input.LA(1);

                    	if ( (LA7_0 == 101) )
                    	{
                    	    alt7 = 1;
                    	}
                    	switch (alt7) 
                    	{
                    	    case 1 :
                    	        {
                    	        	char_literal20=(IToken)Match(input,101,Follow._101_in_statement1579); 
                    	        	stream_101.Add(char_literal20);

                    	        	sub=(IToken)Match(input,ID,Follow._ID_in_statement1582); 
                    	        	stream_ID.Add(sub);

                    	        	char_literal21=(IToken)Match(input,102,Follow._102_in_statement1583); 
                    	        	stream_102.Add(char_literal21);
                    	        }
                    	        break;
                    	}

                    	PushFollow(Follow._expr_in_statement1587);
                    	expr24 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr24.Tree);
                    	char_literal22=(IToken)Match(input,100,Follow._100_in_statement1589);  
                    	stream_100.Add(char_literal22);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleTokenStream stream_sub = new RewriteRuleTokenStream(adaptor, "token sub", sub);
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(PRINT, s, "print"), root_1);

                    	    if ( !(stream_expr.HasNext) ) {
                    	        throw new RewriteEarlyExitException();
                    	    }
                    	    while ( stream_expr.HasNext )
                    	    {
                    	        adaptor.AddChild(root_1, stream_expr.NextTree());
                    	    }
                    	    stream_expr.Reset();
                    	    if ( stream_sub.HasNext )
                    	    {
                    	        adaptor.AddChild(root_1, stream_sub.NextNode());
                    	    }
                    	    stream_sub.Reset();

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 4 :
                    {
                    	s=(IToken)Match(input,IF,Follow._IF_in_statement1631); 
                    	stream_IF.Add(s);

                    	char_literal23=(IToken)Match(input,97,Follow._97_in_statement1633);  
                    	stream_97.Add(char_literal23);

                    	PushFollow(Follow._expr_in_statement1635);
                    	expr34 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr34.Tree);
                    	char_literal25=(IToken)Match(input,99,Follow._99_in_statement1637);  
                    	stream_99.Add(char_literal25);

                    	PushFollow(Follow._slist_in_statement1641);
                    	ifBlock = slist();
                    	PopFollow();

                    	stream_slist.Add(ifBlock.Tree);
                    	int alt9 = 2;
                    	int LA9_0 = input.LA(1);

                    	if ( (LA9_0 == NL) )
                    	{
                    	    int LA9_1 = input.LA(2);

                    	    if ( (LA9_1 == ELSE) )
                    	    {
                    	        alt9 = 1;
                    	    }
                    	}
                    	else if ( (LA9_0 == ELSE) )
                    	{
                    	    alt9 = 1;
                    	}
                    	switch (alt9) 
                    	{
                    	    case 1 :
                    	        {
                    	        	int alt8 = 2;
                    	        	int LA8_0 = input.LA(1);

                    	        	if ( (LA8_0 == NL) )
                    	        	{
                    	        	    alt8 = 1;
                    	        	}
                    	        	switch (alt8) 
                    	        	{
                    	        	    case 1 :
                    	        	        {
                    	        	        	NL29=(IToken)Match(input,NL,Follow._NL_in_statement1644); 
                    	        	        	stream_NL.Add(NL29);
                    	        	        }
                    	        	        break;
                    	        	}

                    	        	ELSE30=(IToken)Match(input,ELSE,Follow._ELSE_in_statement1647); 
                    	        	stream_ELSE.Add(ELSE30);

                    	        	PushFollow(Follow._slist_in_statement1652);
                    	        	el = slist();
                    	        	PopFollow();

                    	        	stream_slist.Add(el.Tree);
                    	        }
                    	        break;
                    	}

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);
                    	RewriteRuleSubtreeStream stream_ifBlock = new RewriteRuleSubtreeStream(adaptor, "rule ifBlock", ifBlock!=null ? ifBlock.Tree : null);
                    	RewriteRuleSubtreeStream stream_el = new RewriteRuleSubtreeStream(adaptor, "rule el", el!=null ? el.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(IF, s, "if"), root_1);

                    	    adaptor.AddChild(root_1, stream_expr.NextTree());
                    	    adaptor.AddChild(root_1, stream_ifBlock.NextTree());
                    	    if ( stream_el.HasNext )
                    	    {
                    	        adaptor.AddChild(root_1, stream_el.NextTree());
                    	    }
                    	    stream_el.Reset();

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 5 :
                    {
                    	s=(IToken)Match(input,SWITCH,Follow._SWITCH_in_statement1695); 
                    	stream_SWITCH.Add(s);

                    	char_literal31=(IToken)Match(input,97,Follow._97_in_statement1697);  
                    	stream_97.Add(char_literal31);

                    	PushFollow(Follow._expr_in_statement1701);
                    	cond = expr();
                    	PopFollow();

                    	stream_expr.Add(cond.Tree);
                    	char_literal32=(IToken)Match(input,99,Follow._99_in_statement1703);  
                    	stream_99.Add(char_literal32);

                    	char_literal33=(IToken)Match(input,103,Follow._103_in_statement1705);  
                    	stream_103.Add(char_literal33);

                    	while (true)
                    	{
                    	    int alt10 = 2;
                    	    int LA10_0 = input.LA(1);

                    	    if ( (LA10_0 == NL) )
                    	    {
                    	        alt10 = 1;
                    	    }
                    	    if (alt10 != 1)
                    	    {
                    	        break;
                    	    }

                    	    NL39=(IToken)Match(input,NL,Follow._NL_in_statement1706); 
                    	    stream_NL.Add(NL39);
                    	}

                    	while (true)
                    	{
                    	    int alt12 = 2;
                    	    int LA12_0 = input.LA(1);

                    	    if ( (LA12_0 == CASE) )
                    	    {
                    	        alt12 = 1;
                    	    }
                    	    if (alt12 != 1)
                    	    {
                    	        break;
                    	    }

                    	    CASE40=(IToken)Match(input,CASE,Follow._CASE_in_statement1710);  
                    	    stream_CASE.Add(CASE40);

                    	    char_literal41=(IToken)Match(input,97,Follow._97_in_statement1712);  
                    	    stream_97.Add(char_literal41);

                    	    PushFollow(Follow._expr_in_statement1716);
                    	    cases = expr();
                    	    PopFollow();

                    	    stream_expr.Add(cases.Tree);
                    	    list_cases.Add(cases.Tree);
                    	    char_literal42=(IToken)Match(input,99,Follow._99_in_statement1718);  
                    	    stream_99.Add(char_literal42);

                    	    PushFollow(Follow._slist_in_statement1722);
                    	    list = slist();
                    	    PopFollow();

                    	    stream_slist.Add(list.Tree);
                    	    list_list.Add(list.Tree);
                    	    while (true)
                    	    {
                    	        int alt11 = 2;
                    	        int LA11_0 = input.LA(1);

                    	        if ( (LA11_0 == NL) )
                    	        {
                    	            alt11 = 1;
                    	        }
                    	        if (alt11 != 1)
                    	        {
                    	            break;
                    	        }

                    	        NL45=(IToken)Match(input,NL,Follow._NL_in_statement1724); 
                    	        stream_NL.Add(NL45);
                    	    }
                    	}

                    	char_literal46=(IToken)Match(input,104,Follow._104_in_statement1729);  
                    	stream_104.Add(char_literal46);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);
                    	RewriteRuleSubtreeStream stream_cases = new RewriteRuleSubtreeStream(adaptor, "rule cases", list_cases);
                    	RewriteRuleSubtreeStream stream_list = new RewriteRuleSubtreeStream(adaptor, "rule list", list_list);
                    	RewriteRuleSubtreeStream stream_cond = new RewriteRuleSubtreeStream(adaptor, "rule cond", cond!=null ? cond.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(SWITCH, s, "switch"), root_1);

                    	    adaptor.AddChild(root_1, stream_cond.NextTree());
                    	    while ( stream_list.HasNext || stream_cases.HasNext )
                    	    {
                    	        object root_2 = (object)adaptor.Nil();
                    	        root_2 = (object)adaptor.BecomeRoot(stream_cases.NextNode(), root_2);

                    	        adaptor.AddChild(root_2, stream_list.NextTree());

                    	        adaptor.AddChild(root_1, root_2);
                    	    }
                    	    stream_list.Reset();
                    	    stream_cases.Reset();

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 6 :
                    {
                    	s=(IToken)Match(input,WHILE,Follow._WHILE_in_statement1769); 
                    	stream_WHILE.Add(s);

                    	char_literal48=(IToken)Match(input,97,Follow._97_in_statement1771);  
                    	stream_97.Add(char_literal48);

                    	PushFollow(Follow._expr_in_statement1773);
                    	expr52 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr52.Tree);
                    	char_literal26=(IToken)Match(input,99,Follow._99_in_statement1775);  
                    	stream_99.Add(char_literal26);

                    	PushFollow(Follow._slist_in_statement1777);
                    	slist55 = slist();
                    	PopFollow();

                    	stream_slist.Add(slist55.Tree);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(WHILE, s, "while"), root_1);

                    	    adaptor.AddChild(root_1, stream_expr.NextTree());
                    	    adaptor.AddChild(root_1, stream_slist.NextTree());

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 7 :
                    {
                    	s=(IToken)Match(input,FOR,Follow._FOR_in_statement1835); 
                    	stream_FOR.Add(s);

                    	char_literal51=(IToken)Match(input,97,Follow._97_in_statement1837);  
                    	stream_97.Add(char_literal51);

                    	PushFollow(Follow._assign_in_statement1841);
                    	a = assign();
                    	PopFollow();

                    	stream_assign.Add(a.Tree);
                    	char_literal53=(IToken)Match(input,100,Follow._100_in_statement1843);  
                    	stream_100.Add(char_literal53);

                    	PushFollow(Follow._expr_in_statement1847);
                    	b = expr();
                    	PopFollow();

                    	stream_expr.Add(b.Tree);
                    	char_literal54=(IToken)Match(input,100,Follow._100_in_statement1849);  
                    	stream_100.Add(char_literal54);

                    	PushFollow(Follow._assign_in_statement1853);
                    	c = assign();
                    	PopFollow();

                    	stream_assign.Add(c.Tree);
                    	char_literal56=(IToken)Match(input,99,Follow._99_in_statement1855);  
                    	stream_99.Add(char_literal56);

                    	PushFollow(Follow._slist_in_statement1857);
                    	slist57 = slist();
                    	PopFollow();

                    	stream_slist.Add(slist57.Tree);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);
                    	RewriteRuleSubtreeStream stream_b = new RewriteRuleSubtreeStream(adaptor, "rule b", b!=null ? b.Tree : null);
                    	RewriteRuleSubtreeStream stream_c = new RewriteRuleSubtreeStream(adaptor, "rule c", c!=null ? c.Tree : null);
                    	RewriteRuleSubtreeStream stream_a = new RewriteRuleSubtreeStream(adaptor, "rule a", a!=null ? a.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(FOR, s, "for"), root_1);

                    	    adaptor.AddChild(root_1, stream_a.NextTree());
                    	    adaptor.AddChild(root_1, stream_b.NextTree());
                    	    adaptor.AddChild(root_1, stream_c.NextTree());
                    	    adaptor.AddChild(root_1, stream_slist.NextTree());

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 8 :
                    {
                    	s=(IToken)Match(input,RETURN,Follow._RETURN_in_statement1898); 
                    	stream_RETURN.Add(s);

                    	PushFollow(Follow._expr_in_statement1900);
                    	expr59 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr59.Tree);
                    	char_literal60=(IToken)Match(input,100,Follow._100_in_statement1902);  
                    	stream_100.Add(char_literal60);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(RETURN, s, "return"), root_1);

                    	    adaptor.AddChild(root_1, stream_expr.NextTree());

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 9 :
                    {
                    	NL61=(IToken)Match(input,NL,Follow._NL_in_statement1957);  
                    	stream_NL.Add(NL61);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    root_0 = null;
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
            }
            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "statement"

    // $ANTLR start "classDefinition"
    [GrammarRule("classDefinition")]
    private FoxScriptParser.classDefinition_return classDefinition()
    {
        FoxScriptParser.classDefinition_return retval = new FoxScriptParser.classDefinition_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken CLASS62 = null;
        IToken ID63 = null;
        IToken char_literal64 = null;
        IToken ID65 = null;
        IToken NL66 = null;
        IToken char_literal67 = null;
        IToken NL68 = null;
        IToken char_literal69 = null;
        IToken NL70 = null;
        IToken NL74 = null;
        IToken char_literal75 = null;
        IToken NL76 = null;
        FoxScriptParser.vardef_return vardef70 = default(FoxScriptParser.vardef_return);

        FoxScriptParser.functionDefinition_return functionDefinition71 = default(FoxScriptParser.functionDefinition_return);

        FoxScriptParser.vardef_return vardef72 = default(FoxScriptParser.vardef_return);

        FoxScriptParser.functionDefinition_return functionDefinition73 = default(FoxScriptParser.functionDefinition_return);

        RewriteRuleTokenStream stream_98 = new RewriteRuleTokenStream(adaptor,"token 98");
        RewriteRuleTokenStream stream_CLASS = new RewriteRuleTokenStream(adaptor,"token CLASS");
        RewriteRuleTokenStream stream_NL = new RewriteRuleTokenStream(adaptor,"token NL");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_105 = new RewriteRuleTokenStream(adaptor,"token 105");
        RewriteRuleTokenStream stream_104 = new RewriteRuleTokenStream(adaptor,"token 104");
        RewriteRuleTokenStream stream_103 = new RewriteRuleTokenStream(adaptor,"token 103");
        RewriteRuleSubtreeStream stream_functionDefinition = new RewriteRuleSubtreeStream(adaptor,"rule functionDefinition");
        RewriteRuleSubtreeStream stream_vardef = new RewriteRuleSubtreeStream(adaptor,"rule vardef");
        try 
    	{
            CLASS62=(IToken)Match(input,CLASS,Follow._CLASS_in_classDefinition2025); 
            stream_CLASS.Add(CLASS62);

            ID63=(IToken)Match(input,ID,Follow._ID_in_classDefinition2029); 
            stream_ID.Add(ID63);

            int alt17 = 2;
            int LA17_0 = input.LA(1);

            if ( (LA17_0 == 105) )
            {
                alt17 = 1;
            }
            switch (alt17) 
            {
                case 1 :
                    {
                        char_literal64=(IToken)Match(input,105,Follow._105_in_classDefinition2032); 
                        stream_105.Add(char_literal64);

                        ID65=(IToken)Match(input,ID,Follow._ID_in_classDefinition2036); 
                        stream_ID.Add(ID65);
                    }
                    break;
            }

            int alt18 = 2;
            int LA18_0 = input.LA(1);

            if ( (LA18_0 == NL) )
            {
                alt18 = 1;
            }
            switch (alt18) 
            {
                case 1 :
                    {
                        NL66=(IToken)Match(input,NL,Follow._NL_in_classDefinition2040); 
                        stream_NL.Add(NL66);
                    }
                    break;
            }

            char_literal67=(IToken)Match(input,103,Follow._103_in_classDefinition2043);  
            stream_103.Add(char_literal67);

            int alt19 = 2;
            int LA19_0 = input.LA(1);

            if ( (LA19_0 == NL) )
            {
                alt19 = 1;
            }
            switch (alt19) 
            {
                case 1 :
                    {
                        NL68=(IToken)Match(input,NL,Follow._NL_in_classDefinition2045); 
                        stream_NL.Add(NL68);
                    }
                    break;
            }

            ClassSymbol aClass = new ClassSymbol((ID63!=null?ID63.Text:null), currentScope);
            currentScope.Define(aClass);
            currentScope=aClass;
            if(ID65!=null){aClass.AddBase((ID65!=null?ID65.Text:null));}
            
            int alt20 = 2;
            int LA20_0 = input.LA(1);

            if ( (LA20_0 == PRIVATE || LA20_0 == ID) )
            {
                alt20 = 1;
            }
            else if ( (LA20_0 == DEF) )
            {
                alt20 = 2;
            }
            else 
            {
                NoViableAltException nvae_d18s0 =
                    new NoViableAltException("", 18, 0, input);

                throw nvae_d18s0;
            }
            switch (alt20) 
            {
                case 1 :
                    {
                        PushFollow(Follow._vardef_in_classDefinition2054);
                        vardef70 = vardef();
                        PopFollow();

                        stream_vardef.Add(vardef70.Tree);
                    }
                    break;
                case 2 :
                    {
                        PushFollow(Follow._functionDefinition_in_classDefinition2056);
                        functionDefinition71 = functionDefinition();
                        PopFollow();

                        stream_functionDefinition.Add(functionDefinition71.Tree);
                    }
                    break;
            }

            while (true)
            {
                int alt22 = 2;
                int LA22_0 = input.LA(1);

                if ( (LA22_0 == 98) )
                {
                    alt22 = 1;
                }
                if (alt22 != 1)
                {
                    break;
                }

                char_literal69=(IToken)Match(input,98,Follow._98_in_classDefinition2060);  
                stream_98.Add(char_literal69);

                int cnt21 = 0;
                while (true)
                {
                    int alt21 = 2;
                    int LA21_0 = input.LA(1);

                    if ( (LA21_0 == NL) )
                    {
                        alt21 = 1;
                    }
                    if (alt21 == 1)
                    {
                        NL70=(IToken)Match(input,NL,Follow._NL_in_classDefinition2062); 
                        stream_NL.Add(NL70);
                    }
                    else
                    {
                        if ( cnt21 >= 1 ) break;
                        EarlyExitException eee19 =
                            new EarlyExitException(19, input);
                        throw eee19;
                    }
                    cnt21++;
                }

                int alt24 = 2;
                int LA24_0 = input.LA(1);

                if ( (LA24_0 == PRIVATE || LA24_0 == ID) )
                {
                    alt24 = 1;
                }
                else if ( (LA24_0 == DEF) )
                {
                    alt24 = 2;
                }
                else 
                {
                    NoViableAltException nvae_d20s0 =
                        new NoViableAltException("", 20, 0, input);

                    throw nvae_d20s0;
                }
                switch (alt24) 
                {
                    case 1 :
                        {
                            PushFollow(Follow._vardef_in_classDefinition2066);
                            vardef72 = vardef();
                            PopFollow();

                            stream_vardef.Add(vardef72.Tree);
                        }
                        break;
                    case 2 :
                        {
                            PushFollow(Follow._functionDefinition_in_classDefinition2068);
                            functionDefinition73 = functionDefinition();
                            PopFollow();

                            stream_functionDefinition.Add(functionDefinition73.Tree);
                        }
                        break;
                }
            }

            int cnt25 = 0;
            while (true)
            {
                int alt25 = 2;
                int LA25_0 = input.LA(1);

                if ( (LA25_0 == NL) )
                {
                    alt25 = 1;
                }
                if (alt25 == 1)
                {
                    NL74=(IToken)Match(input,NL,Follow._NL_in_classDefinition2073); 
                    stream_NL.Add(NL74);
                }
                else
                {
                    if ( cnt25 >= 1 ) break;
                    EarlyExitException eee22 =
                        new EarlyExitException(22, input);
                    throw eee22;
                }
                cnt25++;
            }

            char_literal75=(IToken)Match(input,104,Follow._104_in_classDefinition2076);  
            stream_104.Add(char_literal75);

            NL76=(IToken)Match(input,NL,Follow._NL_in_classDefinition2078);  
            stream_NL.Add(NL76);

            currentScope = currentScope.GetEnclosingScope();

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                root_0 = null;
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "classDefinition"

    // $ANTLR start "slist"
    [GrammarRule("slist")]
    private FoxScriptParser.slist_return slist()
    {
        FoxScriptParser.slist_return retval = new FoxScriptParser.slist_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken char_literal78 = null;
        IToken NL77 = null;
        IToken char_literal80 = null;
        FoxScriptParser.statement_return statement79 = default(FoxScriptParser.statement_return);

        RewriteRuleTokenStream stream_NL = new RewriteRuleTokenStream(adaptor,"token NL");
        RewriteRuleTokenStream stream_104 = new RewriteRuleTokenStream(adaptor,"token 104");
        RewriteRuleTokenStream stream_103 = new RewriteRuleTokenStream(adaptor,"token 103");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
        try 
    	{
            while (true)
            {
                int alt26 = 2;
                int LA26_0 = input.LA(1);

                if ( (LA26_0 == NL) )
                {
                    alt26 = 1;
                }
                if (alt26 != 1)
                {
                    break;
                }

                NL77=(IToken)Match(input,NL,Follow._NL_in_slist2115); 
                stream_NL.Add(NL77);
            }

            char_literal78=(IToken)Match(input,103,Follow._103_in_slist2120);  
            stream_103.Add(char_literal78);

            while (true)
            {
                int alt27 = 2;
                int LA27_0 = input.LA(1);

                if ( ((LA27_0 >= IF && LA27_0 <= SWITCH) || (LA27_0 >= PRINT && LA27_0 <= RETURN) || (LA27_0 >= NL && LA27_0 <= ID)) )
                {
                    alt27 = 1;
                }
                if (alt27 != 1)
                {
                    break;
                }

                PushFollow(Follow._statement_in_slist2122);
                statement79 = statement();
                PopFollow();

                stream_statement.Add(statement79.Tree);
            }

            char_literal80=(IToken)Match(input,104,Follow._104_in_slist2125);  
            stream_104.Add(char_literal80);

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                object root_1 = (object)adaptor.Nil();
                root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, char_literal78, "block"), root_1);

                while ( stream_statement.HasNext )
                {
                    adaptor.AddChild(root_1, stream_statement.NextTree());
                }
                stream_statement.Reset();

                adaptor.AddChild(root_0, root_1);
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "slist"

    // $ANTLR start "call"
    [GrammarRule("call")]
    private FoxScriptParser.call_return call()
    {
        FoxScriptParser.call_return retval = new FoxScriptParser.call_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken name = null;
        IToken func = null;
        IToken DOT81 = null;
        IToken char_literal82 = null;
        IToken char_literal84 = null;
        IToken char_literal86 = null;
        FoxScriptParser.expr_return expr83 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr85 = default(FoxScriptParser.expr_return);

        RewriteRuleTokenStream stream_98 = new RewriteRuleTokenStream(adaptor,"token 98");
        RewriteRuleTokenStream stream_97 = new RewriteRuleTokenStream(adaptor,"token 97");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_DOT = new RewriteRuleTokenStream(adaptor,"token DOT");
        RewriteRuleTokenStream stream_99 = new RewriteRuleTokenStream(adaptor,"token 99");
        RewriteRuleSubtreeStream stream_expr = new RewriteRuleSubtreeStream(adaptor,"rule expr");
        try 
    	{
            name=(IToken)Match(input,ID,Follow._ID_in_call2183); 
            stream_ID.Add(name);

            int alt28 = 2;
            int LA28_0 = input.LA(1);

            if ( (LA28_0 == DOT) )
            {
                alt28 = 1;
            }
            switch (alt28) 
            {
                case 1 :
                    {
                        DOT81=(IToken)Match(input,DOT,Follow._DOT_in_call2186); 
                        stream_DOT.Add(DOT81);

                        func=(IToken)Match(input,ID,Follow._ID_in_call2190); 
                        stream_ID.Add(func);
                    }
                    break;
            }

            char_literal82=(IToken)Match(input,97,Follow._97_in_call2194);  
            stream_97.Add(char_literal82);

            int alt30 = 2;
            int LA30_0 = input.LA(1);

            if ( ((LA30_0 >= PI && LA30_0 <= NLOG) || LA30_0 == NEW || LA30_0 == NULL || (LA30_0 >= ID && LA30_0 <= ESC_SEQ) || LA30_0 == 97) )
            {
                alt30 = 1;
            }
            switch (alt30) 
            {
                case 1 :
                    {
                        PushFollow(Follow._expr_in_call2197);
                        expr83 = expr();
                        PopFollow();

                        stream_expr.Add(expr83.Tree);
                        while (true)
                        {
                            int alt29 = 2;
                            int LA29_0 = input.LA(1);

                            if ( (LA29_0 == 98) )
                            {
                                alt29 = 1;
                            }
                            if (alt29 != 1)
                            {
                                break;
                            }

                            char_literal84=(IToken)Match(input,98,Follow._98_in_call2200);  
                            stream_98.Add(char_literal84);

                            PushFollow(Follow._expr_in_call2202);
                            expr85 = expr();
                            PopFollow();

                            stream_expr.Add(expr85.Tree);
                        }
                    }
                    break;
            }

            char_literal86=(IToken)Match(input,99,Follow._99_in_call2209);  
            stream_99.Add(char_literal86);

            // AST REWRITE
            retval.Tree = root_0;
            RewriteRuleTokenStream stream_name = new RewriteRuleTokenStream(adaptor, "token name", name);
            RewriteRuleTokenStream stream_func = new RewriteRuleTokenStream(adaptor, "token func", func);
            RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            root_0 = (object)adaptor.Nil();
            {
                object root_1 = (object)adaptor.Nil();
                root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(CALL, name, "call"), root_1);

                adaptor.AddChild(root_1, stream_name.NextNode());
                {
                    object root_2 = (object)adaptor.Nil();
                    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(ARGS, "ARGS"), root_2);

                    while ( stream_expr.HasNext )
                    {
                        adaptor.AddChild(root_2, stream_expr.NextTree());
                    }
                    stream_expr.Reset();

                    adaptor.AddChild(root_1, root_2);
                }
                if ( stream_func.HasNext )
                {
                    object root_2 = (object)adaptor.Nil();
                    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(FUNC, "FUNC"), root_2);

                    adaptor.AddChild(root_2, stream_func.NextNode());

                    adaptor.AddChild(root_1, root_2);
                }
                stream_func.Reset();

                adaptor.AddChild(root_0, root_1);
            }

            retval.Tree = root_0;

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            ((FoxScriptAST)retval.Tree).Scope = currentScope;
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "call"

    // $ANTLR start "expr"
    [GrammarRule("expr")]
    private FoxScriptParser.expr_return expr()
    {
        FoxScriptParser.expr_return retval = new FoxScriptParser.expr_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set88 = null;
        FoxScriptParser.addexpr_return addexpr87 = default(FoxScriptParser.addexpr_return);

        FoxScriptParser.addexpr_return addexpr89 = default(FoxScriptParser.addexpr_return);

        try 
    	{
            root_0 = (object)adaptor.Nil();

            PushFollow(Follow._addexpr_in_expr2254);
            addexpr87 = addexpr();
            PopFollow();

            adaptor.AddChild(root_0, addexpr87.Tree);
            int alt31 = 2;
            int LA31_0 = input.LA(1);

            if ( ((LA31_0 >= EQ && LA31_0 <= GT)) )
            {
                alt31 = 1;
            }
            switch (alt31) 
            {
                case 1 :
                    {
                        set88=(IToken)input.LT(1);
                        set88 = (IToken)input.LT(1);
                        if ( (input.LA(1) >= EQ && input.LA(1) <= GT) ) 
                        {
                            input.Consume();
                            root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set88), root_0);
                            state.errorRecovery = false;
                        }
                        else 
                        {
                            MismatchedSetException mse = new MismatchedSetException(null,input);
                            throw mse;
                        }

                        PushFollow(Follow._addexpr_in_expr2272);
                        addexpr89 = addexpr();
                        PopFollow();

                        adaptor.AddChild(root_0, addexpr89.Tree);
                    }
                    break;
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "expr"

    // $ANTLR start "addexpr"
    [GrammarRule("addexpr")]
    private FoxScriptParser.addexpr_return addexpr()
    {
        FoxScriptParser.addexpr_return retval = new FoxScriptParser.addexpr_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set91 = null;
        FoxScriptParser.mulexpr_return mulexpr90 = default(FoxScriptParser.mulexpr_return);

        FoxScriptParser.mulexpr_return mulexpr92 = default(FoxScriptParser.mulexpr_return);

        try 
    	{
            root_0 = (object)adaptor.Nil();

            PushFollow(Follow._mulexpr_in_addexpr2301);
            mulexpr90 = mulexpr();
            PopFollow();

            adaptor.AddChild(root_0, mulexpr90.Tree);
            while (true)
            {
                int alt32 = 2;
                int LA32_0 = input.LA(1);

                if ( (LA32_0 == ADD || LA32_0 == SUB) )
                {
                    alt32 = 1;
                }
                if (alt32 != 1)
                {
                    break;
                }

                set91=(IToken)input.LT(1);
                set91 = (IToken)input.LT(1);
                if ( input.LA(1) == ADD || input.LA(1) == SUB ) 
                {
                    input.Consume();
                    root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set91), root_0);
                    state.errorRecovery = false;
                }
                else 
                {
                    MismatchedSetException mse = new MismatchedSetException(null,input);
                    throw mse;
                }

                PushFollow(Follow._mulexpr_in_addexpr2311);
                mulexpr92 = mulexpr();
                PopFollow();

                adaptor.AddChild(root_0, mulexpr92.Tree);
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "addexpr"

    // $ANTLR start "mulexpr"
    [GrammarRule("mulexpr")]
    private FoxScriptParser.mulexpr_return mulexpr()
    {
        FoxScriptParser.mulexpr_return retval = new FoxScriptParser.mulexpr_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set94 = null;
        FoxScriptParser.atom_return atom93 = default(FoxScriptParser.atom_return);

        FoxScriptParser.atom_return atom95 = default(FoxScriptParser.atom_return);

        try 
    	{
            root_0 = (object)adaptor.Nil();

            PushFollow(Follow._atom_in_mulexpr2346);
            atom93 = atom();
            PopFollow();

            adaptor.AddChild(root_0, atom93.Tree);
            while (true)
            {
                int alt33 = 2;
                int LA33_0 = input.LA(1);

                if ( (LA33_0 == POW || (LA33_0 >= MUL && LA33_0 <= DIV)) )
                {
                    alt33 = 1;
                }
                if (alt33 != 1)
                {
                    break;
                }

                set94=(IToken)input.LT(1);
                set94 = (IToken)input.LT(1);
                if ( input.LA(1) == POW || (input.LA(1) >= MUL && input.LA(1) <= DIV) ) 
                {
                    input.Consume();
                    root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set94), root_0);
                    state.errorRecovery = false;
                }
                else 
                {
                    MismatchedSetException mse = new MismatchedSetException(null,input);
                    throw mse;
                }

                PushFollow(Follow._atom_in_mulexpr2358);
                atom95 = atom();
                PopFollow();

                adaptor.AddChild(root_0, atom95.Tree);
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "mulexpr"

    // $ANTLR start "atom"
    [GrammarRule("atom")]
    private FoxScriptParser.atom_return atom()
    {
        FoxScriptParser.atom_return retval = new FoxScriptParser.atom_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken INTEGER96 = null;
        IToken CHAR97 = null;
        IToken FLOAT98 = null;
        IToken BOOLEAN99 = null;
        IToken STRING100 = null;
        IToken HEXNUM101 = null;
        IToken ESC_SEQ102 = null;
        IToken NULL103 = null;
        IToken PI106 = null;
        IToken NLOG107 = null;
        IToken char_literal108 = null;
        IToken char_literal110 = null;
        FoxScriptParser.qid_return qid104 = default(FoxScriptParser.qid_return);

        FoxScriptParser.call_return call105 = default(FoxScriptParser.call_return);

        FoxScriptParser.instance_return instance109 = default(FoxScriptParser.instance_return);

        FoxScriptParser.expr_return expr111 = default(FoxScriptParser.expr_return);


        object INTEGER96_tree=null;
        object CHAR97_tree=null;
        object FLOAT98_tree=null;
        object BOOLEAN99_tree=null;
        object STRING100_tree=null;
        object HEXNUM101_tree=null;
        object ESC_SEQ102_tree=null;
        object NULL103_tree=null;
        object PI106_tree=null;
        object NLOG107_tree=null;
        RewriteRuleTokenStream stream_97 = new RewriteRuleTokenStream(adaptor,"token 97");
        RewriteRuleTokenStream stream_99 = new RewriteRuleTokenStream(adaptor,"token 99");
        RewriteRuleSubtreeStream stream_expr = new RewriteRuleSubtreeStream(adaptor,"rule expr");
        try 
    	{
            int alt31 = 14;
            alt31 = dfa31.Predict(input);
            switch (alt31) 
            {
                case 1 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	INTEGER96=(IToken)Match(input,INTEGER,Follow._INTEGER_in_atom2402); 
                    	INTEGER96_tree = (object)adaptor.Create(INTEGER96);
                    	adaptor.AddChild(root_0, INTEGER96_tree);
                    }
                    break;
                case 2 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	CHAR97=(IToken)Match(input,CHAR,Follow._CHAR_in_atom2420); 
                    	CHAR97_tree = (object)adaptor.Create(CHAR97);
                    	adaptor.AddChild(root_0, CHAR97_tree);
                    }
                    break;
                case 3 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	FLOAT98=(IToken)Match(input,FLOAT,Follow._FLOAT_in_atom2438); 
                    	FLOAT98_tree = (object)adaptor.Create(FLOAT98);
                    	adaptor.AddChild(root_0, FLOAT98_tree);
                    }
                    break;
                case 4 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	BOOLEAN99=(IToken)Match(input,BOOLEAN,Follow._BOOLEAN_in_atom2450); 
                    	BOOLEAN99_tree = (object)adaptor.Create(BOOLEAN99);
                    	adaptor.AddChild(root_0, BOOLEAN99_tree);
                    }
                    break;
                case 5 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	STRING100=(IToken)Match(input,STRING,Follow._STRING_in_atom2468); 
                    	STRING100_tree = (object)adaptor.Create(STRING100);
                    	adaptor.AddChild(root_0, STRING100_tree);
                    }
                    break;
                case 6 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	HEXNUM101=(IToken)Match(input,HEXNUM,Follow._HEXNUM_in_atom2480); 
                    	HEXNUM101_tree = (object)adaptor.Create(HEXNUM101);
                    	adaptor.AddChild(root_0, HEXNUM101_tree);
                    }
                    break;
                case 7 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	ESC_SEQ102=(IToken)Match(input,ESC_SEQ,Follow._ESC_SEQ_in_atom2500); 
                    	ESC_SEQ102_tree = (object)adaptor.Create(ESC_SEQ102);
                    	adaptor.AddChild(root_0, ESC_SEQ102_tree);
                    }
                    break;
                case 8 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	NULL103=(IToken)Match(input,NULL,Follow._NULL_in_atom2512); 
                    	NULL103_tree = (object)adaptor.Create(NULL103);
                    	adaptor.AddChild(root_0, NULL103_tree);
                    }
                    break;
                case 9 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._qid_in_atom2530);
                    	qid104 = qid();
                    	PopFollow();

                    	adaptor.AddChild(root_0, qid104.Tree);
                    }
                    break;
                case 10 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._call_in_atom2549);
                    	call105 = call();
                    	PopFollow();

                    	adaptor.AddChild(root_0, call105.Tree);
                    }
                    break;
                case 11 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._instance_in_atom2567);
                    	instance109 = instance();
                    	PopFollow();

                    	adaptor.AddChild(root_0, instance109.Tree);
                    }
                    break;
                case 12 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PI106=(IToken)Match(input,PI,Follow._PI_in_atom2585); 
                    	PI106_tree = (object)adaptor.Create(PI106);
                    	adaptor.AddChild(root_0, PI106_tree);
                    }
                    break;
                case 13 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	NLOG107=(IToken)Match(input,NLOG,Follow._NLOG_in_atom2603); 
                    	NLOG107_tree = (object)adaptor.Create(NLOG107);
                    	adaptor.AddChild(root_0, NLOG107_tree);
                    }
                    break;
                case 14 :
                    {
                    	char_literal108=(IToken)Match(input,97,Follow._97_in_atom2621);  
                    	stream_97.Add(char_literal108);

                    	PushFollow(Follow._expr_in_atom2623);
                    	expr111 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr111.Tree);
                    	char_literal110=(IToken)Match(input,99,Follow._99_in_atom2625);  
                    	stream_99.Add(char_literal110);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    adaptor.AddChild(root_0, stream_expr.NextTree());
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
            }
            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "atom"

    // $ANTLR start "instance"
    [GrammarRule("instance")]
    private FoxScriptParser.instance_return instance()
    {
        FoxScriptParser.instance_return retval = new FoxScriptParser.instance_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken NEW112 = null;
        IToken ID113 = null;
        IToken NEW114 = null;
        IToken ARRAY115 = null;
        IToken NEW116 = null;
        IToken DICTIONARY117 = null;
        IToken NEW118 = null;
        IToken NEW120 = null;
        IToken NEW122 = null;
        FoxScriptParser.control_return control119 = default(FoxScriptParser.control_return);

        FoxScriptParser.gui_return gui121 = default(FoxScriptParser.gui_return);

        FoxScriptParser.sys_return sys123 = default(FoxScriptParser.sys_return);

        RewriteRuleTokenStream stream_NEW = new RewriteRuleTokenStream(adaptor,"token NEW");
        RewriteRuleTokenStream stream_DICTIONARY = new RewriteRuleTokenStream(adaptor,"token DICTIONARY");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_ARRAY = new RewriteRuleTokenStream(adaptor,"token ARRAY");
        RewriteRuleSubtreeStream stream_control = new RewriteRuleSubtreeStream(adaptor,"rule control");
        RewriteRuleSubtreeStream stream_gui = new RewriteRuleSubtreeStream(adaptor,"rule gui");
        RewriteRuleSubtreeStream stream_sys = new RewriteRuleSubtreeStream(adaptor,"rule sys");
        try 
    	{
            int alt32 = 6;
            int LA32_0 = input.LA(1);

            if ( (LA32_0 == NEW) )
            {
                switch ( input.LA(2) ) 
                {
                case ID:
                	{
                    alt32 = 1;
                    }
                    break;
                case ARRAY:
                	{
                    alt32 = 2;
                    }
                    break;
                case DICTIONARY:
                	{
                    alt32 = 3;
                    }
                    break;
                case FORM:
                case BUTTON:
                case CHECKBOX:
                case COMBOBOX:
                case LABEL:
                case LISTBOX:
                case LISTVIEW:
                case NUMERICUPDOWN:
                case PANEL:
                case PICTUREBOX:
                case PROGRESSBAR:
                case RADIOBUTTON:
                case SPLITTER:
                case TABCONTROL:
                case TEXTBOX:
                case TRACKBAR:
                case TREEVIEW:
                	{
                    alt32 = 4;
                    }
                    break;
                case DATETIME:
                case GRID:
                case FILELIST:
                case STRINGEDIT:
                case GRAPH:
                case METER:
                	{
                    alt32 = 5;
                    }
                    break;
                case COMPLEX:
                case NAMEAS:
                case SAMEAS:
                case MODE:
                case MENU:
                case MATH:
                case CAL:
                case SCREEN:
                case IO:
                case USB:
                case SYS:
                	{
                    alt32 = 6;
                    }
                    break;
                	default:
                	    NoViableAltException nvae_d32s1 =
                	        new NoViableAltException("", 32, 1, input);

                	    throw nvae_d32s1;
                }

            }
            else 
            {
                NoViableAltException nvae_d32s0 =
                    new NoViableAltException("", 32, 0, input);

                throw nvae_d32s0;
            }
            switch (alt32) 
            {
                case 1 :
                    {
                    	NEW112=(IToken)Match(input,NEW,Follow._NEW_in_instance2670);  
                    	stream_NEW.Add(NEW112);

                    	ID113=(IToken)Match(input,ID,Follow._ID_in_instance2672);  
                    	stream_ID.Add(ID113);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW112, "New"), root_1);

                    	    adaptor.AddChild(root_1, stream_ID.NextNode());

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 2 :
                    {
                    	NEW114=(IToken)Match(input,NEW,Follow._NEW_in_instance2705);  
                    	stream_NEW.Add(NEW114);

                    	ARRAY115=(IToken)Match(input,ARRAY,Follow._ARRAY_in_instance2707);  
                    	stream_ARRAY.Add(ARRAY115);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW114, "New"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot(stream_ARRAY.NextNode(), root_2);

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 3 :
                    {
                    	NEW116=(IToken)Match(input,NEW,Follow._NEW_in_instance2740);  
                    	stream_NEW.Add(NEW116);

                    	DICTIONARY117=(IToken)Match(input,DICTIONARY,Follow._DICTIONARY_in_instance2742);  
                    	stream_DICTIONARY.Add(DICTIONARY117);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW116, "New"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot(stream_DICTIONARY.NextNode(), root_2);

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 4 :
                    {
                    	NEW118=(IToken)Match(input,NEW,Follow._NEW_in_instance2769);  
                    	stream_NEW.Add(NEW118);

                    	PushFollow(Follow._control_in_instance2771);
                    	control119 = control();
                    	PopFollow();

                    	stream_control.Add(control119.Tree);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW118, "New"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(CONTROL, "CONTROL"), root_2);

                    	    adaptor.AddChild(root_2, stream_control.NextTree());

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 5 :
                    {
                    	NEW120=(IToken)Match(input,NEW,Follow._NEW_in_instance2799);  
                    	stream_NEW.Add(NEW120);

                    	PushFollow(Follow._gui_in_instance2801);
                    	gui121 = gui();
                    	PopFollow();

                    	stream_gui.Add(gui121.Tree);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW120, "New"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(GUI, "GUI"), root_2);

                    	    adaptor.AddChild(root_2, stream_gui.NextTree());

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
                case 6 :
                    {
                    	NEW122=(IToken)Match(input,NEW,Follow._NEW_in_instance2830);  
                    	stream_NEW.Add(NEW122);

                    	PushFollow(Follow._sys_in_instance2832);
                    	sys123 = sys();
                    	PopFollow();

                    	stream_sys.Add(sys123.Tree);

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(NEW, NEW122, "New"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(SYSTEM, "SYSTEM"), root_2);

                    	    adaptor.AddChild(root_2, stream_sys.NextTree());

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
            }
            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            FoxScriptAST NETTYPE=(FoxScriptAST)((FoxScriptAST)retval.Tree).Children[0]; NETTYPE.Scope = currentScope;
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "instance"

    // $ANTLR start "control"
    [GrammarRule("control")]
    private FoxScriptParser.control_return control()
    {
        FoxScriptParser.control_return retval = new FoxScriptParser.control_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set124 = null;

        try 
    	{
            root_0 = (object)adaptor.Nil();

            set124 = (IToken)input.LT(1);
            if ( (input.LA(1) >= FORM && input.LA(1) <= TREEVIEW) ) 
            {
                input.Consume();
                adaptor.AddChild(root_0, (object)adaptor.Create(set124));
                state.errorRecovery = false;
            }
            else 
            {
                MismatchedSetException mse = new MismatchedSetException(null,input);
                throw mse;
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "control"

    // $ANTLR start "gui"
    [GrammarRule("gui")]
    private FoxScriptParser.gui_return gui()
    {
        FoxScriptParser.gui_return retval = new FoxScriptParser.gui_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set125 = null;

        try 
    	{
            root_0 = (object)adaptor.Nil();

            set125 = (IToken)input.LT(1);
            if ( (input.LA(1) >= DATETIME && input.LA(1) <= METER) ) 
            {
                input.Consume();
                adaptor.AddChild(root_0, (object)adaptor.Create(set125));
                state.errorRecovery = false;
            }
            else 
            {
                MismatchedSetException mse = new MismatchedSetException(null,input);
                throw mse;
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "gui"

    // $ANTLR start "sys"
    [GrammarRule("sys")]
    private FoxScriptParser.sys_return sys()
    {
        FoxScriptParser.sys_return retval = new FoxScriptParser.sys_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken set126 = null;

        try 
    	{
            root_0 = (object)adaptor.Nil();

            set126 = (IToken)input.LT(1);
            if ( input.LA(1) == COMPLEX || (input.LA(1) >= NAMEAS && input.LA(1) <= SCREEN) || (input.LA(1) >= IO && input.LA(1) <= SYS) ) 
            {
                input.Consume();
                adaptor.AddChild(root_0, (object)adaptor.Create(set126));
                state.errorRecovery = false;
            }
            else 
            {
                MismatchedSetException mse = new MismatchedSetException(null,input);
                throw mse;
            }

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "sys"

    // $ANTLR start "qid"
    [GrammarRule("qid")]
    private FoxScriptParser.qid_return qid()
    {
        FoxScriptParser.qid_return retval = new FoxScriptParser.qid_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ID127 = null;
        IToken char_literal128 = null;
        IToken ID129 = null;
        IToken ID130 = null;
        IToken func = null;
        IToken char_literal131 = null;
        IToken char_literal133 = null;
        IToken char_literal134 = null;
        IToken char_literal136 = null;
        IToken char_literal137 = null;
        IToken char_literal139 = null;
        FoxScriptParser.expr_return expr132 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr135 = default(FoxScriptParser.expr_return);

        FoxScriptParser.expr_return expr138 = default(FoxScriptParser.expr_return);


        object ID127_tree=null;
        object char_literal128_tree=null;
        object ID129_tree=null;
        RewriteRuleTokenStream stream_98 = new RewriteRuleTokenStream(adaptor,"token 98");
        RewriteRuleTokenStream stream_97 = new RewriteRuleTokenStream(adaptor,"token 97");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_DOT = new RewriteRuleTokenStream(adaptor,"token DOT");
        RewriteRuleTokenStream stream_102 = new RewriteRuleTokenStream(adaptor,"token 102");
        RewriteRuleTokenStream stream_99 = new RewriteRuleTokenStream(adaptor,"token 99");
        RewriteRuleTokenStream stream_101 = new RewriteRuleTokenStream(adaptor,"token 101");
        RewriteRuleSubtreeStream stream_expr = new RewriteRuleSubtreeStream(adaptor,"rule expr");
        try 
    	{
            int alt37 = 2;
            int LA37_0 = input.LA(1);

            if ( (LA37_0 == ID) )
            {
                int LA37_1 = input.LA(2);

                if ( (LA37_1 == 101) )
                {
                    alt37 = 2;
                }
                else if ( (LA37_1 == ASSIGN || (LA37_1 >= ADD && LA37_1 <= GT) || LA37_1 == DOT || (LA37_1 >= 98 && LA37_1 <= 100) || LA37_1 == 102) )
                {
                    alt37 = 1;
                }
                else 
                {
                    NoViableAltException nvae_d37s1 =
                        new NoViableAltException("", 37, 1, input);

                    throw nvae_d37s1;
                }
            }
            else 
            {
                NoViableAltException nvae_d37s0 =
                    new NoViableAltException("", 37, 0, input);

                throw nvae_d37s0;
            }
            switch (alt37) 
            {
                case 1 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	ID127=(IToken)Match(input,ID,Follow._ID_in_qid3139); 
                    	ID127_tree = (object)adaptor.Create(ID127);
                    	adaptor.AddChild(root_0, ID127_tree);

                    	while (true)
                    	{
                    	    int alt36 = 2;
                    	    int LA36_0 = input.LA(1);

                    	    if ( (LA36_0 == DOT) )
                    	    {
                    	        alt36 = 1;
                    	    }
                    	    if (alt36 != 1)
                    	    {
                    	        break;
                    	    }

                    	    char_literal128=(IToken)Match(input,DOT,Follow._DOT_in_qid3142); 
                    	    char_literal128_tree = (object)adaptor.Create(char_literal128);
                    	    root_0 = (object)adaptor.BecomeRoot(char_literal128_tree, root_0);

                    	    ID129=(IToken)Match(input,ID,Follow._ID_in_qid3145); 
                    	    ID129_tree = (object)adaptor.Create(ID129);
                    	    adaptor.AddChild(root_0, ID129_tree);
                    	}
                    }
                    break;
                case 2 :
                    {
                    	ID130=(IToken)Match(input,ID,Follow._ID_in_qid3157);  
                    	stream_ID.Add(ID130);

                    	char_literal131=(IToken)Match(input,101,Follow._101_in_qid3161);  
                    	stream_101.Add(char_literal131);

                    	PushFollow(Follow._expr_in_qid3163);
                    	expr132 = expr();
                    	PopFollow();

                    	stream_expr.Add(expr132.Tree);
                    	char_literal133=(IToken)Match(input,102,Follow._102_in_qid3165);  
                    	stream_102.Add(char_literal133);

                    	int alt39 = 2;
                    	int LA39_0 = input.LA(1);

                    	if ( (LA39_0 == DOT) )
                    	{
                    	    alt39 = 1;
                    	}
                    	switch (alt39) 
                    	{
                    	    case 1 :
                    	        {
                    	        	char_literal134=(IToken)Match(input,DOT,Follow._DOT_in_qid3169);  
                    	        	stream_DOT.Add(char_literal134);

                    	        	func=(IToken)Match(input,ID,Follow._ID_in_qid3173);  
                    	        	stream_ID.Add(func);

                    	        	char_literal136=(IToken)Match(input,97,Follow._97_in_qid3176);  
                    	        	stream_97.Add(char_literal136);

                    	        	int alt38 = 2;
                    	        	int LA38_0 = input.LA(1);

                    	        	if ( ((LA38_0 >= PI && LA38_0 <= NLOG) || LA38_0 == NEW || LA38_0 == NULL || (LA38_0 >= ID && LA38_0 <= ESC_SEQ) || LA38_0 == 97) )
                    	        	{
                    	        	    alt38 = 1;
                    	        	}
                    	        	switch (alt38) 
                    	        	{
                    	        	    case 1 :
                    	        	        {
                    	        	        	PushFollow(Follow._expr_in_qid3179);
                    	        	        	expr135 = expr();
                    	        	        	PopFollow();

                    	        	        	stream_expr.Add(expr135.Tree);
                    	        	        	while (true)
                    	        	        	{
                    	        	        	    int alt40 = 2;
                    	        	        	    int LA40_0 = input.LA(1);

                    	        	        	    if ( (LA40_0 == 98) )
                    	        	        	    {
                    	        	        	        alt40 = 1;
                    	        	        	    }
                    	        	        	    if (alt40 != 1)
                    	        	        	    {
                    	        	        	        break;
                    	        	        	    }

                    	        	        	    char_literal137=(IToken)Match(input,98,Follow._98_in_qid3182);  
                    	        	        	    stream_98.Add(char_literal137);

                    	        	        	    PushFollow(Follow._expr_in_qid3184);
                    	        	        	    expr138 = expr();
                    	        	        	    PopFollow();

                    	        	        	    stream_expr.Add(expr138.Tree);
                    	        	        	}
                    	        	        }
                    	        	        break;
                    	        	}

                    	        	char_literal139=(IToken)Match(input,99,Follow._99_in_qid3191);  
                    	        	stream_99.Add(char_literal139);
                    	        }
                    	        break;
                    	}

                    	// AST REWRITE
                    	retval.Tree = root_0;
                    	RewriteRuleTokenStream stream_func = new RewriteRuleTokenStream(adaptor, "token func", func);
                    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	root_0 = (object)adaptor.Nil();
                    	{
                    	    object root_1 = (object)adaptor.Nil();
                    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(ARRAY, char_literal131, "Array"), root_1);

                    	    {
                    	    object root_2 = (object)adaptor.Nil();
                    	    root_2 = (object)adaptor.BecomeRoot(stream_ID.NextNode(), root_2);

                    	    adaptor.AddChild(root_2, stream_expr.NextTree());

                    	    adaptor.AddChild(root_1, root_2);
                    	    }

                    	    if ( stream_ID.HasNext || stream_func.HasNext || stream_expr.HasNext )
                    	    {
                    	        object root_2 = (object)adaptor.Nil();
                    	        root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(CALL, "CALL"), root_2);

                    	        adaptor.AddChild(root_2, stream_ID.NextNode());
                    	        {
                    	        object root_3 = (object)adaptor.Nil();
                    	        root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(ARGS, "ARGS"), root_3);

                    	        while ( stream_expr.HasNext )
                    	        {
                    	            adaptor.AddChild(root_3, stream_expr.NextTree());
                    	        }
                    	        stream_expr.Reset();

                    	        adaptor.AddChild(root_2, root_3);
                    	        }
                    	        {
                    	        object root_3 = (object)adaptor.Nil();
                    	        root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(FUNC, "FUNC"), root_3);

                    	        adaptor.AddChild(root_3, stream_func.NextNode());

                    	        adaptor.AddChild(root_2, root_3);
                    	        }

                    	        adaptor.AddChild(root_1, root_2);
                    	    }
                    	    stream_ID.Reset();
                    	    stream_func.Reset();
                    	    stream_expr.Reset();

                    	    adaptor.AddChild(root_0, root_1);
                    	}

                    	retval.Tree = root_0;
                    }
                    break;
            }
            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "qid"

    // $ANTLR start "vardef"
    [GrammarRule("vardef")]
    private FoxScriptParser.vardef_return vardef()
    {
        FoxScriptParser.vardef_return retval = new FoxScriptParser.vardef_return();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken PRIVATE141 = null;
        IToken ID142 = null;

        object PRIVATE141_tree=null;
        object ID142_tree=null;

        try 
    	{
            root_0 = (object)adaptor.Nil();

            int alt41 = 2;
            int LA41_0 = input.LA(1);

            if ( (LA41_0 == PRIVATE) )
            {
                alt41 = 1;
            }
            switch (alt41) 
            {
                case 1 :
                    {
                        PRIVATE141=(IToken)Match(input,PRIVATE,Follow._PRIVATE_in_vardef3248);  
                        PRIVATE141_tree = (object)adaptor.Create(PRIVATE141);
                        adaptor.AddChild(root_0, PRIVATE141_tree);
                    }
                    break;
            }

            ID142=(IToken)Match(input,ID,Follow._ID_in_vardef3251); 
            ID142_tree = (object)adaptor.Create(ID142);
            adaptor.AddChild(root_0, ID142_tree);

            (ID142_tree as FoxScriptAST).Scope = currentScope;
            VariableSymbol thisVar = new VariableSymbol((ID142!=null?ID142.Text:null)); 
            if( (PRIVATE141 != null)) {thisVar.Visibility = Visibility.PRIVATE;}
            currentScope.Define(thisVar);

            retval.Stop = input.LT(-1);

            retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
        }
        catch (RecognitionException re)
    	{
            ReportError(re);
            Recover(input,re);
    		retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        return retval;

    }
    // $ANTLR end "vardef"

    #region Rule return scopes
    public class program_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class functionDefinition_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class assign_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class statement_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class classDefinition_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class slist_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class call_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class expr_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class addexpr_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class mulexpr_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class atom_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class instance_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class control_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class gui_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class sys_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class qid_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }

    public class vardef_return : ParserRuleReturnScope<IToken>, IAstRuleReturnScope<object>
    {
        private object _tree;
        public object Tree { get { return _tree; } set { _tree = value; } }
    }
    #endregion Rule return scopes

    #region DFA
    private DFA7 dfa7;
    private DFA14 dfa14;
    private DFA31 dfa31;

    protected override void InitDFAs()
    {
        base.InitDFAs();
        this.dfa7 = new DFA7(this);
        this.dfa14 = new DFA14(this);
        this.dfa31 = new DFA31(this);
    }

    // The DFA tables are empty; these decisions look ahead by hand. An ID starts a call
    // when '(' follows it, or '.' ID '('.
    private static bool StartsCall(IIntStream input)
    {
        return input.LA(2) == 97 || (input.LA(2) == DOT && input.LA(4) == 97);
    }
    

    private class DFA7 : DFA
    {
        private const string DFA7_eotS =
            "\x04\uffff";
        private const string DFA7_eofS =
            "";
        private const string DFA7_minS =
            "";
        private const string DFA7_maxS =
            "";
        private const string DFA7_acceptS =
            "";
        private const string DFA7_specialS =
            "\x04\uffff}>";
        private static readonly string[] DFA7_transitionS =
            {
            	"",
            	"",
            	"",
            	""
            };

        private static readonly short[] DFA7_eot = DFA.UnpackEncodedString(DFA7_eotS);
        private static readonly short[] DFA7_eof = DFA.UnpackEncodedString(DFA7_eofS);
        private static readonly char[] DFA7_min = DFA.UnpackEncodedStringToUnsignedChars(DFA7_minS);
        private static readonly char[] DFA7_max = DFA.UnpackEncodedStringToUnsignedChars(DFA7_maxS);
        private static readonly short[] DFA7_accept = DFA.UnpackEncodedString(DFA7_acceptS);
        private static readonly short[] DFA7_special = DFA.UnpackEncodedString(DFA7_specialS);
        private static readonly short[][] DFA7_transition;

        static DFA7()
        {
            int numStates = DFA7_transitionS.Length;
            DFA7_transition = new short[numStates][];
            for ( int i=0; i < numStates; i++ )
            {
                DFA7_transition[i] = DFA.UnpackEncodedString(DFA7_transitionS[i]);
            }
        }

        public DFA7( BaseRecognizer recognizer )
        {
            this.recognizer = recognizer;
            this.decisionNumber = 7;
            this.eot = DFA7_eot;
            this.eof = DFA7_eof;
            this.min = DFA7_min;
            this.max = DFA7_max;
            this.accept = DFA7_accept;
            this.special = DFA7_special;
            this.transition = DFA7_transition;
        }

        public override string Description
        {
            get { return "191:26: (catchBody= slist )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return input.LA(1) == 103 || (input.LA(1) == NL && input.LA(2) == 103) ? 1 : 2;
        }

        public override void Error(NoViableAltException nvae)
        {
        }
    }


    private class DFA14 : DFA
    {
        private const string DFA14_eotS =
            "\x0D\uffff";
        private const string DFA14_eofS =
            "\x0D\uffff";
        private const string DFA14_minS =
            "";
        private const string DFA14_maxS =
            "";
        private const string DFA14_acceptS =
            "";
        private const string DFA14_specialS =
            "\x0D\uffff}>";
        private static readonly string[] DFA14_transitionS =
            {
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"\x01\x0C",
            	"",
            	""
            };

        private static readonly short[] DFA14_eot = DFA.UnpackEncodedString(DFA14_eotS);
        private static readonly short[] DFA14_eof = DFA.UnpackEncodedString(DFA14_eofS);
        private static readonly char[] DFA14_min = DFA.UnpackEncodedStringToUnsignedChars(DFA14_minS);
        private static readonly char[] DFA14_max = DFA.UnpackEncodedStringToUnsignedChars(DFA14_maxS);
        private static readonly short[] DFA14_accept = DFA.UnpackEncodedString(DFA14_acceptS);
        private static readonly short[] DFA14_special = DFA.UnpackEncodedString(DFA14_specialS);
        private static readonly short[][] DFA14_transition;

        static DFA14()
        {
            int numStates = DFA14_transitionS.Length;
            DFA14_transition = new short[numStates][];
            for ( int i=0; i < numStates; i++ )
            {
                DFA14_transition[i] = DFA.UnpackEncodedString(DFA14_transitionS[i]);
            }
        }

        public DFA14( BaseRecognizer recognizer )
        {
            this.recognizer = recognizer;
            this.decisionNumber = 14;
            this.eot = DFA14_eot;
            this.eof = DFA14_eof;
            this.min = DFA14_min;
            this.max = DFA14_max;
            this.accept = DFA14_accept;
            this.special = DFA14_special;
            this.transition = DFA14_transition;
        }

        public override string Description
        {
            get { return "209:1: statement : ( assign ';' -> assign | call ';' -> call | s= PRINT ( '[' sub= ID ']' )? expr ';' -> ^( PRINT[$s, \"print\"] ( expr )+ ( $sub)? ) | s= IF '(' expr ')' ifBlock= slist ( ( NL )? ELSE el= slist )? -> ^( IF[$s, \"if\"] expr $ifBlock ( $el)? ) | s= SWITCH '(' cond= expr ')' '{' ( NL )* ( CASE '(' cases+= expr ')' list+= slist ( NL )* )* '}' -> ^( SWITCH[$s, \"switch\"] $cond ( ^( $cases $list) )* ) | s= WHILE '(' expr ')' slist -> ^( WHILE[$s, \"while\"] expr slist ) | s= FOR '(' a= assign ';' b= expr ';' c= assign ')' slist -> ^( FOR[$s, \"for\"] $a $b $c slist ) | s= RETURN expr ';' -> ^( RETURN[$s, \"return\"] expr ) | NL ->);"; }
        }

        public override int Predict(IIntStream input)
        {
            switch (input.LA(1))
            {
                case ID: return StartsCall(input) ? 2 : 1;
                case PRINT: return 3;
                case IF: return 4;
                case SWITCH: return 5;
                case WHILE: return 6;
                case FOR: return 7;
                case RETURN: return 8;
                case NL: return 9;
            }
            throw new NoViableAltException(Description, 14, 0, input);
        }

        public override void Error(NoViableAltException nvae)
        {
        }
    }


    private class DFA31 : DFA
    {
        private const string DFA31_eotS =
            "\x12\uffff";
        private const string DFA31_eofS =
            "\x12\uffff";
        private const string DFA31_minS =
            "";
        private const string DFA31_maxS =
            "";
        private const string DFA31_acceptS =
            "";
        private const string DFA31_specialS =
            "\x12\uffff}>";
        private static readonly string[] DFA31_transitionS =
            {
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"",
            	"\x01\x11",
            	"",
            	""
            };

        private static readonly short[] DFA31_eot = DFA.UnpackEncodedString(DFA31_eotS);
        private static readonly short[] DFA31_eof = DFA.UnpackEncodedString(DFA31_eofS);
        private static readonly char[] DFA31_min = DFA.UnpackEncodedStringToUnsignedChars(DFA31_minS);
        private static readonly char[] DFA31_max = DFA.UnpackEncodedStringToUnsignedChars(DFA31_maxS);
        private static readonly short[] DFA31_accept = DFA.UnpackEncodedString(DFA31_acceptS);
        private static readonly short[] DFA31_special = DFA.UnpackEncodedString(DFA31_specialS);
        private static readonly short[][] DFA31_transition;

        static DFA31()
        {
            int numStates = DFA31_transitionS.Length;
            DFA31_transition = new short[numStates][];
            for ( int i=0; i < numStates; i++ )
            {
                DFA31_transition[i] = DFA.UnpackEncodedString(DFA31_transitionS[i]);
            }
        }

        public DFA31( BaseRecognizer recognizer )
        {
            this.recognizer = recognizer;
            this.decisionNumber = 31;
            this.eot = DFA31_eot;
            this.eof = DFA31_eof;
            this.min = DFA31_min;
            this.max = DFA31_max;
            this.accept = DFA31_accept;
            this.special = DFA31_special;
            this.transition = DFA31_transition;
        }

        public override string Description
        {
            get { return "281:1: atom : ( INTEGER | CHAR | FLOAT | BOOLEAN | STRING | HEXNUM | ESC_SEQ | NULL | qid | call | instance | PI | NLOG | '(' expr ')' -> expr );"; }
        }

        public override int Predict(IIntStream input)
        {
            int la = input.LA(1);
            if (la >= INTEGER && la <= ESC_SEQ) return la - INTEGER + 1;
            switch (la)
            {
                case NULL: return 8;
                case ID: return StartsCall(input) ? 10 : 9;
                case NEW: return 11;
                case PI: return 12;
                case NLOG: return 13;
                case 97: return 14;
            }
            throw new NoViableAltException(Description, 31, 0, input);
        }

        public override void Error(NoViableAltException nvae)
        {
        }
    }


    #endregion DFA


	#region Follow sets
	private static class Follow
	{
		public static readonly BitSet _functionDefinition_in_program1255 = new BitSet(new ulong[]{0x4001F0C000UL,0x30000UL});
		public static readonly BitSet _classDefinition_in_program1259 = new BitSet(new ulong[]{0x4001F0C000UL,0x30000UL});
		public static readonly BitSet _statement_in_program1263 = new BitSet(new ulong[]{0x4001F0C000UL,0x30000UL});
		public static readonly BitSet _EOF_in_program1268 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _DEF_in_functionDefinition1325 = new BitSet(new ulong[]{0x0UL,0x30000UL});
		public static readonly BitSet _NL_in_functionDefinition1327 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_functionDefinition1330 = new BitSet(new ulong[]{0x0UL,0x200010000UL});
		public static readonly BitSet _NL_in_functionDefinition1332 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_functionDefinition1353 = new BitSet(new ulong[]{0x8000000000UL,0x800020000UL});
		public static readonly BitSet _vardef_in_functionDefinition1356 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _98_in_functionDefinition1359 = new BitSet(new ulong[]{0x8000000000UL,0x20000UL});
		public static readonly BitSet _vardef_in_functionDefinition1361 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _99_in_functionDefinition1368 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_functionDefinition1377 = new BitSet(new ulong[]{0x2UL,0x8000010000UL});
		public static readonly BitSet _slist_in_functionDefinition1381 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _qid_in_assign1412 = new BitSet(new ulong[]{0x80000UL});
		public static readonly BitSet _ASSIGN_in_assign1415 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_assign1417 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _assign_in_statement1454 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1456 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _call_in_statement1505 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1506 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _PRINT_in_statement1576 = new BitSet(new ulong[]{0xA3000000000UL,0x2201FE0000UL});
		public static readonly BitSet _101_in_statement1579 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_statement1582 = new BitSet(new ulong[]{0x0UL,0x4000000000UL});
		public static readonly BitSet _102_in_statement1583 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1587 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1589 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _IF_in_statement1631 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_statement1633 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1635 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_statement1637 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_statement1641 = new BitSet(new ulong[]{0x40002UL,0x10000UL});
		public static readonly BitSet _NL_in_statement1644 = new BitSet(new ulong[]{0x40000UL});
		public static readonly BitSet _ELSE_in_statement1647 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_statement1652 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _SWITCH_in_statement1695 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_statement1697 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1701 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_statement1703 = new BitSet(new ulong[]{0x0UL,0x8000000000UL});
		public static readonly BitSet _103_in_statement1705 = new BitSet(new ulong[]{0x10000UL,0x10000010000UL});
		public static readonly BitSet _NL_in_statement1706 = new BitSet(new ulong[]{0x10000UL,0x10000010000UL});
		public static readonly BitSet _CASE_in_statement1710 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_statement1712 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1716 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_statement1718 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_statement1722 = new BitSet(new ulong[]{0x10000UL,0x10000010000UL});
		public static readonly BitSet _NL_in_statement1724 = new BitSet(new ulong[]{0x10000UL,0x10000010000UL});
		public static readonly BitSet _104_in_statement1729 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _WHILE_in_statement1769 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_statement1771 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1773 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_statement1775 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_statement1777 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _FOR_in_statement1835 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_statement1837 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _assign_in_statement1841 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1843 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1847 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1849 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _assign_in_statement1853 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_statement1855 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _slist_in_statement1857 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _RETURN_in_statement1898 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_statement1900 = new BitSet(new ulong[]{0x0UL,0x1000000000UL});
		public static readonly BitSet _100_in_statement1902 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NL_in_statement1957 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _CLASS_in_classDefinition2025 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_classDefinition2029 = new BitSet(new ulong[]{0x0UL,0x28000010000UL});
		public static readonly BitSet _105_in_classDefinition2032 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_classDefinition2036 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _NL_in_classDefinition2040 = new BitSet(new ulong[]{0x0UL,0x8000000000UL});
		public static readonly BitSet _103_in_classDefinition2043 = new BitSet(new ulong[]{0x8001000000UL,0x30000UL});
		public static readonly BitSet _NL_in_classDefinition2045 = new BitSet(new ulong[]{0x8001000000UL,0x20000UL});
		public static readonly BitSet _vardef_in_classDefinition2054 = new BitSet(new ulong[]{0x0UL,0x400010000UL});
		public static readonly BitSet _functionDefinition_in_classDefinition2056 = new BitSet(new ulong[]{0x0UL,0x400010000UL});
		public static readonly BitSet _98_in_classDefinition2060 = new BitSet(new ulong[]{0x0UL,0x10000UL});
		public static readonly BitSet _NL_in_classDefinition2062 = new BitSet(new ulong[]{0x8001000000UL,0x30000UL});
		public static readonly BitSet _vardef_in_classDefinition2066 = new BitSet(new ulong[]{0x0UL,0x400010000UL});
		public static readonly BitSet _functionDefinition_in_classDefinition2068 = new BitSet(new ulong[]{0x0UL,0x400010000UL});
		public static readonly BitSet _NL_in_classDefinition2073 = new BitSet(new ulong[]{0x0UL,0x10000010000UL});
		public static readonly BitSet _104_in_classDefinition2076 = new BitSet(new ulong[]{0x0UL,0x10000UL});
		public static readonly BitSet _NL_in_classDefinition2078 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NL_in_slist2115 = new BitSet(new ulong[]{0x0UL,0x8000010000UL});
		public static readonly BitSet _103_in_slist2120 = new BitSet(new ulong[]{0x4001F0C000UL,0x10000030000UL});
		public static readonly BitSet _statement_in_slist2122 = new BitSet(new ulong[]{0x4001F0C000UL,0x10000030000UL});
		public static readonly BitSet _104_in_slist2125 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _ID_in_call2183 = new BitSet(new ulong[]{0x10000000000UL,0x200000000UL});
		public static readonly BitSet _DOT_in_call2186 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_call2190 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_call2194 = new BitSet(new ulong[]{0xA3000000000UL,0xA01FE0000UL});
		public static readonly BitSet _expr_in_call2197 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _98_in_call2200 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_call2202 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _99_in_call2209 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _addexpr_in_expr2254 = new BitSet(new ulong[]{0xFC0000002UL});
		public static readonly BitSet _set_in_expr2257 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _addexpr_in_expr2272 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _mulexpr_in_addexpr2301 = new BitSet(new ulong[]{0xA000002UL});
		public static readonly BitSet _set_in_addexpr2304 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _mulexpr_in_addexpr2311 = new BitSet(new ulong[]{0xA000002UL});
		public static readonly BitSet _atom_in_mulexpr2346 = new BitSet(new ulong[]{0x34000002UL});
		public static readonly BitSet _set_in_mulexpr2349 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _atom_in_mulexpr2358 = new BitSet(new ulong[]{0x34000002UL});
		public static readonly BitSet _INTEGER_in_atom2402 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _CHAR_in_atom2420 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _FLOAT_in_atom2438 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _BOOLEAN_in_atom2450 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _STRING_in_atom2468 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _HEXNUM_in_atom2480 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _ESC_SEQ_in_atom2500 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NULL_in_atom2512 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _qid_in_atom2530 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _call_in_atom2549 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _instance_in_atom2567 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _PI_in_atom2585 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NLOG_in_atom2603 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _97_in_atom2621 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_atom2623 = new BitSet(new ulong[]{0x0UL,0x800000000UL});
		public static readonly BitSet _99_in_atom2625 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2670 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_instance2672 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2705 = new BitSet(new ulong[]{0x0UL,0x4000UL});
		public static readonly BitSet _ARRAY_in_instance2707 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2740 = new BitSet(new ulong[]{0x0UL,0x8000UL});
		public static readonly BitSet _DICTIONARY_in_instance2742 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2769 = new BitSet(new ulong[]{0x1FFFF00000000000UL});
		public static readonly BitSet _control_in_instance2771 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2799 = new BitSet(new ulong[]{0xE000000000000000UL,0x7UL});
		public static readonly BitSet _gui_in_instance2801 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _NEW_in_instance2830 = new BitSet(new ulong[]{0x2000UL,0x3BF8UL});
		public static readonly BitSet _sys_in_instance2832 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _set_in_control0 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _set_in_gui0 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _set_in_sys0 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _ID_in_qid3139 = new BitSet(new ulong[]{0x10000000002UL});
		public static readonly BitSet _DOT_in_qid3142 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_qid3145 = new BitSet(new ulong[]{0x10000000002UL});
		public static readonly BitSet _ID_in_qid3157 = new BitSet(new ulong[]{0x0UL,0x2000000000UL});
		public static readonly BitSet _101_in_qid3161 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_qid3163 = new BitSet(new ulong[]{0x0UL,0x4000000000UL});
		public static readonly BitSet _102_in_qid3165 = new BitSet(new ulong[]{0x10000000002UL});
		public static readonly BitSet _DOT_in_qid3169 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_qid3173 = new BitSet(new ulong[]{0x0UL,0x200000000UL});
		public static readonly BitSet _97_in_qid3176 = new BitSet(new ulong[]{0xA3000000000UL,0xA01FE0000UL});
		public static readonly BitSet _expr_in_qid3179 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _98_in_qid3182 = new BitSet(new ulong[]{0xA3000000000UL,0x201FE0000UL});
		public static readonly BitSet _expr_in_qid3184 = new BitSet(new ulong[]{0x0UL,0xC00000000UL});
		public static readonly BitSet _99_in_qid3191 = new BitSet(new ulong[]{0x2UL});
		public static readonly BitSet _PRIVATE_in_vardef3248 = new BitSet(new ulong[]{0x0UL,0x20000UL});
		public static readonly BitSet _ID_in_vardef3251 = new BitSet(new ulong[]{0x2UL});
	}
	#endregion Follow sets
}
}
