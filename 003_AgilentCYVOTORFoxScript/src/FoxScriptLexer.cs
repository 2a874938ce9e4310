// $ANTLR 3.3 Nov 30, 2010 12:45:30 C:\\tfworkspaces\\Projects\\Magellan\\src\\CYVOTOR\\FoxScript\\Grammar\\FoxScript.g 2015-05-14 17:35:17

// The variable 'variable' is assigned but its value is never used.
#pragma warning disable 219
// Unreachable code detected.
#pragma warning disable 162
using System;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using Stack 		= Antlr.Runtime.Misc.ListStack<object>;
using Agilent.CYVOTOR.FoxScript;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using System.Collections.Generic;

namespace Agilent.CYVOTOR.FoxScript {
[System.CLSCompliant(false)]
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.3 Nov 30, 2010 12:45:30")]
public class FoxScriptLexer : Lexer {
	public const int BREAK = 17;
	public const int PARMS = 8;
	public const int T__102 = 102;
	public const int T__101 = 101;
	public const int T__100 = 100;
	public const int T__99 = 99;
	public const int LTEQ = 32;
	public const int T__98 = 98;
	public const int T__97 = 97;
	public const int T__105 = 105;
	public const int T__104 = 104;
	public const int SYSTEM = 12;
	public const int T__103 = 103;
	public const int NEQ = 33;
	public const int MUL = 28;
	public const int CASE = 16;
	public const int EXPONENT = 91;
	public const int ID = 81;
	public const int IO = 75;
	public const int EQ = 30;
	public const int INTEGER = 82;
	public const int BOOLEAN = 85;
	public const int USB = 76;
	public const int EOF = -1;
	public const int BUTTON = 45;
	public const int PRIVATE = 39;
	public const int GRID = 62;
	public const int IF = 14;
	public const int FLOAT = 84;
	public const int LISTBOX = 49;
	public const int GTEQ = 31;
	public const int COMMENT = 92;
	public const int MATH = 71;
	public const int ARGS = 4;
	public const int INT = 90;
	public const int TRACKBAR = 59;
	public const int FILELIST = 63;
	public const int HEXNUM = 87;
	public const int WHILE = 21;
	public const int PRINT = 20;
	public const int MENU = 70;
	public const int LT = 34;
	public const int DOT = 40;
	public const int MODE = 69;
	public const int NEW = 41;
	public const int NAMEAS = 67;
	public const int NULL = 43;
	public const int COMPLEX = 13;
	public const int SCREEN = 73;
	public const int DELETE = 42;
	public const int PROGRESSBAR = 54;
	public const int DICTIONARY = 79;
	public const int GT = 35;
	public const int GUI = 11;
	public const int FOR = 22;
	public const int CHECKBOX = 46;
	public const int COMBOBOX = 47;
	public const int TEXTBOX = 58;
	public const int NUMERICUPDOWN = 51;
	public const int CLASS = 38;
	public const int LABEL = 48;
	public const int ESC_SEQ = 88;
	public const int LISTVIEW = 50;
	public const int SAMEAS = 68;
	public const int DEF = 24;
	public const int ELSE = 18;
	public const int PANEL = 52;
	public const int SIGN = 89;
	public const int NLOG = 37;
	public const int ARRAY = 78;
	public const int SPLITTER = 56;
	public const int CONTROL = 74;
	public const int OCTAL_ESC = 96;
	public const int HEX_DIGIT = 94;
	public const int UNICODE_ESC = 95;
	public const int RETURN = 23;
	public const int PICTUREBOX = 53;
	public const int METER = 66;
	public const int GRAPH = 65;
	public const int WS = 93;
	public const int SWITCH = 15;
	public const int STRING = 86;
	public const int TREEVIEW = 60;
	public const int OBJCALL = 10;
	public const int ADD = 25;
	public const int DATETIME = 61;
	public const int CAL = 72;
	public const int RADIOBUTTON = 55;
	public const int NL = 80;
	public const int TABCONTROL = 57;
	public const int STRINGEDIT = 64;
	public const int DIV = 29;
	public const int FIELDS = 5;
	public const int FORM = 44;
	public const int CALL = 7;
	public const int ASSIGN = 19;
	public const int POW = 26;
	public const int SYS = 77;
	public const int BLOCK = 6;
	public const int PI = 36;
	public const int CHAR = 83;
	public const int FUNC = 9;
	public const int SUB = 27;

	private DFA10 dfa10;
	private DFA24 dfa24;
	private const int DEFAULT_TOKEN_CHANNEL = TokenChannels.Default, HIDDEN = TokenChannels.Hidden; // names the 3.5 runtime keeps in TokenChannels

	public Interpreter Interp { get; set; } // retro-fitting Antlr with a back-pointer to the IDE interp

	public override void DisplayRecognitionError(string[] tokenNames,
		RecognitionException e) {
		string hdr = GetErrorHeader(e);
		string msg = GetErrorMessage(e, tokenNames);
		Interp.listener.Error("lexer:" + msg, e.Line);
	}

	public override void EmitErrorMessage(String msg) {
		Interp.listener.Error("lexer:" + msg);
	}

	public FoxScriptLexer() 
	{
	}

	public FoxScriptLexer(ICharStream input)
		: this(input, new RecognizerSharedState())
	{
	}

	public FoxScriptLexer(ICharStream input, RecognizerSharedState state)
		: base(input, state)
	{
	}

	public override string GrammarFileName
	{
		get { return "C:\\tfworkspaces\\Projects\\Magellan\\src\\CYVOTOR\\FoxScript\\Grammar\\FoxScript.g"; }
	}

	// $ANTLR start "IF"
	[GrammarRule("IF")]
	private void mIF()
	{
		int _type = IF;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("if"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "IF"

	// $ANTLR start "SWITCH"
	[GrammarRule("SWITCH")]
	private void mSWITCH()
	{
		int _type = SWITCH;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("switch"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SWITCH"

	// $ANTLR start "CASE"
	[GrammarRule("CASE")]
	private void mCASE()
	{
		int _type = CASE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("case"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CASE"

	// $ANTLR start "BREAK"
	[GrammarRule("BREAK")]
	private void mBREAK()
	{
		int _type = BREAK;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("break"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "BREAK"

	// $ANTLR start "ELSE"
	[GrammarRule("ELSE")]
	private void mELSE()
	{
		int _type = ELSE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("else"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ELSE"

	// $ANTLR start "ASSIGN"
	[GrammarRule("ASSIGN")]
	private void mASSIGN()
	{
		int _type = ASSIGN;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(DATETIME); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ASSIGN"

	// $ANTLR start "PRINT"
	[GrammarRule("PRINT")]
	private void mPRINT()
	{
		int _type = PRINT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("print"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PRINT"

	// $ANTLR start "WHILE"
	[GrammarRule("WHILE")]
	private void mWHILE()
	{
		int _type = WHILE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("while"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "WHILE"

	// $ANTLR start "FOR"
	[GrammarRule("FOR")]
	private void mFOR()
	{
		int _type = FOR;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("for"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "FOR"

	// $ANTLR start "RETURN"
	[GrammarRule("RETURN")]
	private void mRETURN()
	{
		int _type = RETURN;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("return"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "RETURN"

	// $ANTLR start "DEF"
	[GrammarRule("DEF")]
	private void mDEF()
	{
		int _type = DEF;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("def"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DEF"

	// $ANTLR start "ADD"
	[GrammarRule("ADD")]
	private void mADD()
	{
		int _type = ADD;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(NULL); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ADD"

	// $ANTLR start "POW"
	[GrammarRule("POW")]
	private void mPOW()
	{
		int _type = POW;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(HEX_DIGIT); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "POW"

	// $ANTLR start "SUB"
	[GrammarRule("SUB")]
	private void mSUB()
	{
		int _type = SUB;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(BUTTON); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SUB"

	// $ANTLR start "MUL"
	[GrammarRule("MUL")]
	private void mMUL()
	{
		int _type = MUL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(DELETE); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "MUL"

	// $ANTLR start "DIV"
	[GrammarRule("DIV")]
	private void mDIV()
	{
		int _type = DIV;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(COMBOBOX); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DIV"

	// $ANTLR start "EQ"
	[GrammarRule("EQ")]
	private void mEQ()
	{
		int _type = EQ;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("=="); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "EQ"

	// $ANTLR start "GTEQ"
	[GrammarRule("GTEQ")]
	private void mGTEQ()
	{
		int _type = GTEQ;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(">="); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "GTEQ"

	// $ANTLR start "LTEQ"
	[GrammarRule("LTEQ")]
	private void mLTEQ()
	{
		int _type = LTEQ;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("<="); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "LTEQ"

	// $ANTLR start "NEQ"
	[GrammarRule("NEQ")]
	private void mNEQ()
	{
		int _type = NEQ;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("!="); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NEQ"

	// $ANTLR start "LT"
	[GrammarRule("LT")]
	private void mLT()
	{
		int _type = LT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(TREEVIEW); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "LT"

	// $ANTLR start "GT"
	[GrammarRule("GT")]
	private void mGT()
	{
		int _type = GT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(GRID); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "GT"

	// $ANTLR start "PI"
	[GrammarRule("PI")]
	private void mPI()
	{
		int _type = PI;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("PI"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PI"

	// $ANTLR start "NLOG"
	[GrammarRule("NLOG")]
	private void mNLOG()
	{
		int _type = NLOG;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("NLOG"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NLOG"

	// $ANTLR start "CLASS"
	[GrammarRule("CLASS")]
	private void mCLASS()
	{
		int _type = CLASS;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("class"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CLASS"

	// $ANTLR start "PRIVATE"
	[GrammarRule("PRIVATE")]
	private void mPRIVATE()
	{
		int _type = PRIVATE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("private"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PRIVATE"

	// $ANTLR start "DOT"
	[GrammarRule("DOT")]
	private void mDOT()
	{
		int _type = DOT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(CHECKBOX); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DOT"

	// $ANTLR start "NEW"
	[GrammarRule("NEW")]
	private void mNEW()
	{
		int _type = NEW;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("new"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NEW"

	// $ANTLR start "DELETE"
	[GrammarRule("DELETE")]
	private void mDELETE()
	{
		int _type = DELETE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("delete"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DELETE"

	// $ANTLR start "NULL"
	[GrammarRule("NULL")]
	private void mNULL()
	{
		int _type = NULL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("null"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NULL"

	// $ANTLR start "FORM"
	[GrammarRule("FORM")]
	private void mFORM()
	{
		int _type = FORM;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Form"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "FORM"

	// $ANTLR start "BUTTON"
	[GrammarRule("BUTTON")]
	private void mBUTTON()
	{
		int _type = BUTTON;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Button"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "BUTTON"

	// $ANTLR start "CHECKBOX"
	[GrammarRule("CHECKBOX")]
	private void mCHECKBOX()
	{
		int _type = CHECKBOX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("CheckBox"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CHECKBOX"

	// $ANTLR start "COMBOBOX"
	[GrammarRule("COMBOBOX")]
	private void mCOMBOBOX()
	{
		int _type = COMBOBOX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("ComboBox"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "COMBOBOX"

	// $ANTLR start "LABEL"
	[GrammarRule("LABEL")]
	private void mLABEL()
	{
		int _type = LABEL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Label"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "LABEL"

	// $ANTLR start "LISTBOX"
	[GrammarRule("LISTBOX")]
	private void mLISTBOX()
	{
		int _type = LISTBOX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("ListBox"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "LISTBOX"

	// $ANTLR start "LISTVIEW"
	[GrammarRule("LISTVIEW")]
	private void mLISTVIEW()
	{
		int _type = LISTVIEW;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("ListView"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "LISTVIEW"

	// $ANTLR start "NUMERICUPDOWN"
	[GrammarRule("NUMERICUPDOWN")]
	private void mNUMERICUPDOWN()
	{
		int _type = NUMERICUPDOWN;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("NumericUpDown"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NUMERICUPDOWN"

	// $ANTLR start "PANEL"
	[GrammarRule("PANEL")]
	private void mPANEL()
	{
		int _type = PANEL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Panel"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PANEL"

	// $ANTLR start "PICTUREBOX"
	[GrammarRule("PICTUREBOX")]
	private void mPICTUREBOX()
	{
		int _type = PICTUREBOX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("PictureBox"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PICTUREBOX"

	// $ANTLR start "PROGRESSBAR"
	[GrammarRule("PROGRESSBAR")]
	private void mPROGRESSBAR()
	{
		int _type = PROGRESSBAR;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("ProgressBar"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "PROGRESSBAR"

	// $ANTLR start "RADIOBUTTON"
	[GrammarRule("RADIOBUTTON")]
	private void mRADIOBUTTON()
	{
		int _type = RADIOBUTTON;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("RadioButton"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "RADIOBUTTON"

	// $ANTLR start "SPLITTER"
	[GrammarRule("SPLITTER")]
	private void mSPLITTER()
	{
		int _type = SPLITTER;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Splitter"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SPLITTER"

	// $ANTLR start "TABCONTROL"
	[GrammarRule("TABCONTROL")]
	private void mTABCONTROL()
	{
		int _type = TABCONTROL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("TabControl"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "TABCONTROL"

	// $ANTLR start "TEXTBOX"
	[GrammarRule("TEXTBOX")]
	private void mTEXTBOX()
	{
		int _type = TEXTBOX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("TextBox"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "TEXTBOX"

	// $ANTLR start "TRACKBAR"
	[GrammarRule("TRACKBAR")]
	private void mTRACKBAR()
	{
		int _type = TRACKBAR;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("TrackBar"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "TRACKBAR"

	// $ANTLR start "TREEVIEW"
	[GrammarRule("TREEVIEW")]
	private void mTREEVIEW()
	{
		int _type = TREEVIEW;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("TreeView"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "TREEVIEW"

	// $ANTLR start "DATETIME"
	[GrammarRule("DATETIME")]
	private void mDATETIME()
	{
		int _type = DATETIME;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("DateTime"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DATETIME"

	// $ANTLR start "GRID"
	[GrammarRule("GRID")]
	private void mGRID()
	{
		int _type = GRID;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Grid"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "GRID"

	// $ANTLR start "FILELIST"
	[GrammarRule("FILELIST")]
	private void mFILELIST()
	{
		int _type = FILELIST;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("FileList"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "FILELIST"

	// $ANTLR start "STRINGEDIT"
	[GrammarRule("STRINGEDIT")]
	private void mSTRINGEDIT()
	{
		int _type = STRINGEDIT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("StringEdit"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "STRINGEDIT"

	// $ANTLR start "GRAPH"
	[GrammarRule("GRAPH")]
	private void mGRAPH()
	{
		int _type = GRAPH;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Graph"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "GRAPH"

	// $ANTLR start "METER"
	[GrammarRule("METER")]
	private void mMETER()
	{
		int _type = METER;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Meter"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "METER"

	// $ANTLR start "NAMEAS"
	[GrammarRule("NAMEAS")]
	private void mNAMEAS()
	{
		int _type = NAMEAS;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("NAMeas"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NAMEAS"

	// $ANTLR start "SAMEAS"
	[GrammarRule("SAMEAS")]
	private void mSAMEAS()
	{
		int _type = SAMEAS;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("SAMeas"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SAMEAS"

	// $ANTLR start "MODE"
	[GrammarRule("MODE")]
	private void mMODE()
	{
		int _type = MODE;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Mode"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "MODE"

	// $ANTLR start "MENU"
	[GrammarRule("MENU")]
	private void mMENU()
	{
		int _type = MENU;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Menu"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "MENU"

	// $ANTLR start "MATH"
	[GrammarRule("MATH")]
	private void mMATH()
	{
		int _type = MATH;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Math"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "MATH"

	// $ANTLR start "CAL"
	[GrammarRule("CAL")]
	private void mCAL()
	{
		int _type = CAL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Calibration"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CAL"

	// $ANTLR start "COMPLEX"
	[GrammarRule("COMPLEX")]
	private void mCOMPLEX()
	{
		int _type = COMPLEX;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Complex"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "COMPLEX"

	// $ANTLR start "SCREEN"
	[GrammarRule("SCREEN")]
	private void mSCREEN()
	{
		int _type = SCREEN;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Screen"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SCREEN"

	// $ANTLR start "CONTROL"
	[GrammarRule("CONTROL")]
	private void mCONTROL()
	{
		int _type = CONTROL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Control"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CONTROL"

	// $ANTLR start "IO"
	[GrammarRule("IO")]
	private void mIO()
	{
		int _type = IO;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("IO"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "IO"

	// $ANTLR start "USB"
	[GrammarRule("USB")]
	private void mUSB()
	{
		int _type = USB;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("USB"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "USB"

	// $ANTLR start "SYS"
	[GrammarRule("SYS")]
	private void mSYS()
	{
		int _type = SYS;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Sys"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "SYS"

	// $ANTLR start "ARRAY"
	[GrammarRule("ARRAY")]
	private void mARRAY()
	{
		int _type = ARRAY;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Array"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ARRAY"

	// $ANTLR start "DICTIONARY"
	[GrammarRule("DICTIONARY")]
	private void mDICTIONARY()
	{
		int _type = DICTIONARY;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match("Dictionary"); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "DICTIONARY"

	// $ANTLR start "T__97"
	[GrammarRule("T__97")]
	private void mT__97()
	{
		int _type = T__97;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(DOT); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__97"

	// $ANTLR start "T__98"
	[GrammarRule("T__98")]
	private void mT__98()
	{
		int _type = T__98;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(FORM); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__98"

	// $ANTLR start "T__99"
	[GrammarRule("T__99")]
	private void mT__99()
	{
		int _type = T__99;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(NEW); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__99"

	// $ANTLR start "T__100"
	[GrammarRule("T__100")]
	private void mT__100()
	{
		int _type = T__100;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(TRACKBAR); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__100"

	// $ANTLR start "T__101"
	[GrammarRule("T__101")]
	private void mT__101()
	{
		int _type = T__101;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(EXPONENT); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__101"

	// $ANTLR start "T__102"
	[GrammarRule("T__102")]
	private void mT__102()
	{
		int _type = T__102;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(WS); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__102"

	// $ANTLR start "T__103"
	[GrammarRule("T__103")]
	private void mT__103()
	{
		int _type = T__103;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match('{'); 

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__103"

	// $ANTLR start "T__104"
	[GrammarRule("T__104")]
	private void mT__104()
	{
		int _type = T__104;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match('}'); 

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__104"

	// $ANTLR start "T__105"
	[GrammarRule("T__105")]
	private void mT__105()
	{
		int _type = T__105;
		int _channel = DEFAULT_TOKEN_CHANNEL;

			Match(TEXTBOX); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "T__105"

	// $ANTLR start "BOOLEAN"
	[GrammarRule("BOOLEAN")]
	private void mBOOLEAN()
	{
		int _type = BOOLEAN;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		int alt1 = 2;
		int LA1_0 = input.LA(1);

		if ((LA1_0 == 't'))
		{
			alt1 = 1;
		}
		else if ((LA1_0 == 'f'))
		{
			alt1 = 2;
		}
		else 
		{
			NoViableAltException nvae1 =
				new NoViableAltException("", 1, 0, input);

			throw nvae1;
		}
		switch (alt1) 
		{
		   	case 1 :
		   	    {
		   	    Match("true"); 


		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    Match("false"); 


		   	    }
		   	    break;

		}
		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "BOOLEAN"

	// $ANTLR start "ID"
	[GrammarRule("ID")]
	private void mID()
	{
		int _type = ID;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		
		if ( (input.LA(1) >= GRAPH && input.LA(1) <= INT) || input.LA(1) == UNICODE_ESC || (input.LA(1) >= 'a' && input.LA(1) <= 'z') ) 
		{
		    input.Consume();
		}
		else 
		{
		    MismatchedSetException mse = new MismatchedSetException(null,input);
		    Recover(mse);
		    throw mse;}

		do 
		{
		    int alt2 = 2;
		    int LA2_0 = input.LA(1);

		    if ( ((LA2_0 >= LABEL && LA2_0 <= TABCONTROL) || (LA2_0 >= GRAPH && LA2_0 <= INT) || LA2_0 == UNICODE_ESC || (LA2_0 >= 'a' && LA2_0 <= 'z')) )
		    {
		        alt2 = 1;
		    }


		    switch (alt2) 
			{
				case 1 :
				    {
				    if ( (input.LA(1) >= LABEL && input.LA(1) <= TABCONTROL) || (input.LA(1) >= GRAPH && input.LA(1) <= INT) || input.LA(1) == UNICODE_ESC || (input.LA(1) >= 'a' && input.LA(1) <= 'z') ) 
				    {
				        input.Consume();
				    }
				    else 
				    {
				        MismatchedSetException mse = new MismatchedSetException(null,input);
				        Recover(mse);
				        throw mse;}


				    }
				    break;

				default:
				    goto loop2;
		    }
		} while (true);

		loop2:
			;	// Stops C# compiler whining that label 'loop2' has no statements



		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ID"

	// $ANTLR start "INTEGER"
	[GrammarRule("INTEGER")]
	private void mINTEGER()
	{
		int _type = INTEGER;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		mSIGN(); 
		int cnt3 = 0;
		do 
		{
		    int alt3 = 2;
		    int LA3_0 = input.LA(1);

		    if ( ((LA3_0 >= LABEL && LA3_0 <= TABCONTROL)) )
		    {
		        alt3 = 1;
		    }


		    switch (alt3) 
			{
				case 1 :
				    {
				    	MatchRange(LABEL, TABCONTROL); 

				    }
				    break;

				default:
				    if (cnt3 >= 1) goto loop3;
			            EarlyExitException eee3 =
			                new EarlyExitException(3, input);
			            throw eee3;
			    }
			    cnt3++;
		} while (true);

		loop3:
			;	// Stops C# compiler whining that label 'loop3' has no statements



		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "INTEGER"

	// $ANTLR start "INT"
	[GrammarRule("INT")]
	private void mINT()
	{
		int _type = INT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		mSIGN(); 
		mINTEGER(); 


		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "INT"

	// $ANTLR start "FLOAT"
	[GrammarRule("FLOAT")]
	private void mFLOAT()
	{
		int _type = FLOAT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		int alt10 = 3;
		try 
		{
		    alt10 = dfa10.Predict(input);
		}
		catch (NoViableAltException)
		{
		    throw;
		}
		switch (alt10) 
		{
		   	case 1 :
		   	    {
		   	    mSIGN(); 
		   	    int cnt4 = 0;
		   	    do 
		   	    {
		   	        int alt4 = 2;
		   	        int LA4_0 = input.LA(1);

		   	        if ( ((LA4_0 >= LABEL && LA4_0 <= TABCONTROL)) )
		   	        {
		   	            alt4 = 1;
		   	        }


		   	        switch (alt4) 
		   		{
		   			case 1 :
		   			    {
		   			    	MatchRange(LABEL, TABCONTROL); 

		   			    }
		   			    break;

		   			default:
		   			    if (cnt4 >= 1) goto loop4;
		   		            EarlyExitException eee4 =
		   		                new EarlyExitException(4, input);
		   		            throw eee4;
		   	    	}
		   	    	cnt4++;
		   	    } while (true);

		   	    loop4:
		   	    	;	// Stops C# compiler whining that label 'loop4' has no statements


		   	    	Match(CHECKBOX); 
		   	    	do 
		   	    	{
		   	    	    int alt5 = 2;
		   	    	    int LA5_0 = input.LA(1);

		   	    	    if ( ((LA5_0 >= LABEL && LA5_0 <= TABCONTROL)) )
		   	    	    {
		   	    	        alt5 = 1;
		   	    	    }


		   	    	    switch (alt5) 
		   	    		{
		   	    			case 1 :
		   	    			    {
		   	    			    	MatchRange(LABEL, TABCONTROL); 

		   	    			    }
		   	    			    break;

		   	    			default:
		   	    			    goto loop5;
		   	    	    	}
		   	    	} while (true);

		   	    	loop5:
		   	    		;	// Stops C# compiler whining that label 'loop5' has no statements

		   	    	int alt6 = 2;
		   	    	int LA6_0 = input.LA(1);

		   	    	if ( (LA6_0 == MODE || LA6_0 == T__101) )
		   	    	{
		   	    	    alt6 = 1;
		   	    	}
		   	    	switch (alt6) 
		   	    	{
		   	    	    case 1 :
		   	    	        {
		   	    	        mEXPONENT(); 

		   	    	        }
		   	    	        break;

		   	    	}


		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    mSIGN(); 
		   	    Match(CHECKBOX); 
		   	    int cnt7 = 0;
		   	    do 
		   	    {
		   	        int alt7 = 2;
		   	        int LA7_0 = input.LA(1);

		   	        if ( ((LA7_0 >= LABEL && LA7_0 <= TABCONTROL)) )
		   	        {
		   	            alt7 = 1;
		   	        }


		   	        switch (alt7) 
		   		{
		   			case 1 :
		   			    {
		   			    	MatchRange(LABEL, TABCONTROL); 

		   			    }
		   			    break;

		   			default:
		   			    if (cnt7 >= 1) goto loop7;
		   		            EarlyExitException eee7 =
		   		                new EarlyExitException(7, input);
		   		            throw eee7;
		   	    	}
		   	    	cnt7++;
		   	    } while (true);

		   	    loop7:
		   	    	;	// Stops C# compiler whining that label 'loop7' has no statements

		   	    int alt8 = 2;
		   	    int LA8_0 = input.LA(1);

		   	    if ( (LA8_0 == MODE || LA8_0 == T__101) )
		   	    {
		   	        alt8 = 1;
		   	    }
		   	    switch (alt8) 
		   	    {
		   	        case 1 :
		   	            {
		   	            mEXPONENT(); 

		   	            }
		   	            break;

		   	    }


		   	    }
		   	    break;
		   	case 3 :
		   	    {
		   	    mSIGN(); 
		   	    int cnt9 = 0;
		   	    do 
		   	    {
		   	        int alt9 = 2;
		   	        int LA9_0 = input.LA(1);

		   	        if ( ((LA9_0 >= LABEL && LA9_0 <= TABCONTROL)) )
		   	        {
		   	            alt9 = 1;
		   	        }


		   	        switch (alt9) 
		   		{
		   			case 1 :
		   			    {
		   			    	MatchRange(LABEL, TABCONTROL); 

		   			    }
		   			    break;

		   			default:
		   			    if (cnt9 >= 1) goto loop9;
		   		            EarlyExitException eee9 =
		   		                new EarlyExitException(9, input);
		   		            throw eee9;
		   	    	}
		   	    	cnt9++;
		   	    } while (true);

		   	    loop9:
		   	    	;	// Stops C# compiler whining that label 'loop9' has no statements

		   	    mEXPONENT(); 

		   	    }
		   	    break;

		}
		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "FLOAT"

	// $ANTLR start "COMMENT"
	[GrammarRule("COMMENT")]
	private void mCOMMENT()
	{
		int _type = COMMENT;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		int alt16 = 2;
		int LA16_0 = input.LA(1);

		if ( (LA16_0 == COMBOBOX) )
		{
		    int LA16_1 = input.LA(2);

		    if ( (LA16_1 == COMBOBOX) )
		    {
		        alt16 = 1;
		    }
		    else if ( (LA16_1 == DELETE) )
		    {
		        alt16 = 2;
		    }
		    else 
		    {
		        NoViableAltException nvae16 =
		            new NoViableAltException("", 14, 1, input);

		        throw nvae16;
		    }
		}
		else 
		{
		    NoViableAltException nvae16 =
		        new NoViableAltException("", 14, 0, input);

		    throw nvae16;
		}
		switch (alt16) 
		{
		   	case 1 :
		   	    {
		   	    	Match("//"); 

		   	    	do 
		   	    	{
		   	    	    int alt11 = 2;
		   	    	    int LA11_0 = input.LA(1);

		   	    	    if ( ((LA11_0 >= 0 && LA11_0 <= 9) || (LA11_0 >= GUI && LA11_0 <= SYSTEM) || (LA11_0 >= IF && LA11_0 <= 65535)) )
		   	    	    {
		   	    	        alt11 = 1;
		   	    	    }


		   	    	    switch (alt11) 
		   	    		{
		   	    			case 1 :
		   	    			    {
		   	    			    	MatchAny(); 

		   	    			    }
		   	    			    break;

		   	    			default:
		   	    			    goto loop11;
		   	    	    	}
		   	    	} while (true);

		   	    	loop11:
		   	    		;	// Stops C# compiler whining that label 'loop11' has no statements

		   	    	int alt12 = 2;
		   	    	int LA12_0 = input.LA(1);

		   	    	if ( (LA12_0 == COMPLEX) )
		   	    	{
		   	    	    alt12 = 1;
		   	    	}
		   	    	switch (alt12) 
		   	    	{
		   	    	    case 1 :
		   	    	        {
		   	    	        Match(COMPLEX); 

		   	    	        }
		   	    	        break;

		   	    	}

		   	    	Match(OBJCALL); 

		   	    	_channel = HIDDEN;

		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    	Match("/*"); 

		   	    	do 
		   	    	{
		   	    	    int alt13 = 2;
		   	    	    int LA13_0 = input.LA(1);

		   	    	    if ( (LA13_0 == DELETE) )
		   	    	    {
		   	    	        int LA13_1 = input.LA(2);

		   	    	        if ( (LA13_1 == COMBOBOX) )
		   	    	        {
		   	    	            alt13 = 2;
		   	    	        }
		   	    	        else if ( ((LA13_1 >= 0 && LA13_1 <= CHECKBOX) || (LA13_1 >= LABEL && LA13_1 <= 65535)) )
		   	    	        {
		   	    	            alt13 = 1;
		   	    	        }


		   	    	    }
		   	    	    else if ( ((LA13_0 >= 0 && LA13_0 <= NEW) || (LA13_0 >= NULL && LA13_0 <= 65535)) )
		   	    	    {
		   	    	        alt13 = 1;
		   	    	    }


		   	    	    switch (alt13) 
		   	    		{
		   	    			case 1 :
		   	    			    {
		   	    			    	MatchAny(); 

		   	    			    }
		   	    			    break;

		   	    			default:
		   	    			    goto loop13;
		   	    	    	}
		   	    	} while (true);

		   	    	loop13:
		   	    		;	// Stops C# compiler whining that label 'loop13' has no statements

		   	    	Match("*/"); 

		   	    	_channel = HIDDEN;

		   	    }
		   	    break;

		}
		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "COMMENT"

	// $ANTLR start "WS"
	[GrammarRule("WS")]
	private void mWS()
	{
		int _type = WS;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		if ( (input.LA(1) >= '\t' && input.LA(1) <= OBJCALL) || input.LA(1) == COMPLEX || input.LA(1) == LTEQ ) 
		{
		    input.Consume();
		}
		else 
		{
		    MismatchedSetException mse = new MismatchedSetException(null,input);
		    Recover(mse);
		    throw mse;}

		_channel = HIDDEN;

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "WS"

	// $ANTLR start "STRING"
	[GrammarRule("STRING")]
	private void mSTRING()
	{
		int _type = STRING;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(LT); 
		do 
		{
		    int alt17 = 3;
		    int LA17_0 = input.LA(1);

		    if ( (LA17_0 == COMMENT) )
		    {
		        alt17 = 1;
		    }
		    else if ( ((LA17_0 >= 0 && LA17_0 <= NEQ) || (LA17_0 >= GT && LA17_0 <= EXPONENT) || (LA17_0 >= WS && LA17_0 <= 65535)) )
		    {
		        alt17 = 2;
		    }


		    switch (alt17) 
			{
				case 1 :
				    {
				    	mESC_SEQ(); 

				    }
				    break;
				case 2 :
				    {
				    	if ( (input.LA(1) >= 0 && input.LA(1) <= NEQ) || (input.LA(1) >= GT && input.LA(1) <= EXPONENT) || (input.LA(1) >= WS && input.LA(1) <= 65535) ) 
				    	{
				    	    input.Consume();
				    	}
				    	else 
				    	{
				    	    MismatchedSetException mse = new MismatchedSetException(null,input);
				    	    Recover(mse);
				    	    throw mse;}


				    }
				    break;

				default:
				    goto loop17;
		    }
		} while (true);

		loop17:
			;	// Stops C# compiler whining that label 'loop17' has no statements

		Match(LT); 

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "STRING"

	// $ANTLR start "CHAR"
	[GrammarRule("CHAR")]
	private void mCHAR()
	{
		int _type = CHAR;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		Match(PRIVATE); 
		int alt18 = 2;
		int LA18_0 = input.LA(1);

		if ( (LA18_0 == COMMENT) )
		{
		    alt18 = 1;
		}
		else if ( ((LA18_0 >= 0 && LA18_0 <= CLASS) || (LA18_0 >= DOT && LA18_0 <= EXPONENT) || (LA18_0 >= WS && LA18_0 <= 65535)) )
		{
		    alt18 = 2;
		}
		else 
		{
		    NoViableAltException nvae18 =
		        new NoViableAltException("", 16, 0, input);

		    throw nvae18;
		}
		switch (alt18) 
		{
		   	case 1 :
		   	    {
		   	    	mESC_SEQ(); 

		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    	if ( (input.LA(1) >= 0 && input.LA(1) <= CLASS) || (input.LA(1) >= DOT && input.LA(1) <= EXPONENT) || (input.LA(1) >= WS && input.LA(1) <= 65535) ) 
		   	    	{
		   	    	    input.Consume();
		   	    	}
		   	    	else 
		   	    	{
		   	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
		   	    	    Recover(mse);
		   	    	    throw mse;}


		   	    }
		   	    break;

		}

		Match(PRIVATE); 

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "CHAR"

	// $ANTLR start "HEXNUM"
	[GrammarRule("HEXNUM")]
	private void mHEXNUM()
	{
		int _type = HEXNUM;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		mSIGN(); 
		Match("0x"); 
		int cnt19 = 0;
		do 
		{
		    int alt19 = 2;
		    int LA19_0 = input.LA(1);

		    if ( ((LA19_0 >= LABEL && LA19_0 <= TABCONTROL) || (LA19_0 >= GRAPH && LA19_0 <= MENU) || (LA19_0 >= 'a' && LA19_0 <= 'f')) )
		    {
		        alt19 = 1;
		    }


		    switch (alt19) 
			{
				case 1 :
				    {
				    	mHEX_DIGIT(); 

				    }
				    break;

				default:
				    if (cnt19 >= 1) goto loop19;
			            EarlyExitException eee19 =
			                new EarlyExitException(17, input);
			            throw eee19;
			    }
			    cnt19++;
		} while (true);

		loop19:
			;	// Stops C# compiler whining that label 'loop19' has no statements



		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "HEXNUM"

	// $ANTLR start "ESC_SEQ"
	[GrammarRule("ESC_SEQ")]
	private void mESC_SEQ()
	{
		int _type = ESC_SEQ;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		int alt20 = 3;
		int LA20_0 = input.LA(1);

		if ( (LA20_0 == COMMENT) )
		{
		    switch ( input.LA(2) ) 
		    {
		    case 'b':
		    case 'f':
		    case 'n':
		    case 'r':
		    case 't':
		    case '\"':
		    case '\'':
		    case '\\':
		    	{
		        alt20 = 1;
		        }
		        break;
		    case 'u':
		    	{
		        alt20 = 2;
		        }
		        break;
		    case '0':
		    case '1':
		    case '2':
		    case '3':
		    case '4':
		    case '5':
		    case '6':
		    case '7':
		    	{
		        alt20 = 3;
		        }
		        break;
		    	default:
		    	    NoViableAltException nvae20 =
		    	        new NoViableAltException("", 18, 1, input);

		    	    throw nvae20;
		    }

		}
		else 
		{
		    NoViableAltException nvae20 =
		        new NoViableAltException("", 18, 0, input);

		    throw nvae20;
		}
		switch (alt20) 
		{
		   	case 1 :
		   	    {
		   	    	Match(COMMENT); 
		   	    	if ( input.LA(1) == LT || input.LA(1) == PRIVATE || input.LA(1) == COMMENT || input.LA(1) == T__98 || input.LA(1) == T__102 || input.LA(1) == 'n' || input.LA(1) == 'r' || input.LA(1) == 't' ) 
		   	    	{
		   	    	    input.Consume();
		   	    	}
		   	    	else 
		   	    	{
		   	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
		   	    	    Recover(mse);
		   	    	    throw mse;}


		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    	mUNICODE_ESC(); 

		   	    }
		   	    break;
		   	case 3 :
		   	    {
		   	    	mOCTAL_ESC(); 

		   	    }
		   	    break;

		}
		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "ESC_SEQ"

	// $ANTLR start "SIGN"
	[GrammarRule("SIGN")]
	private void mSIGN()
	{
		int alt21 = 2;
		int LA21_0 = input.LA(1);

		if ( (LA21_0 == NULL || LA21_0 == BUTTON) )
		{
		    alt21 = 1;
		}
		switch (alt21) 
		{
		    case 1 :
		        {
		        if ( input.LA(1) == NULL || input.LA(1) == BUTTON ) 
		        {
		            input.Consume();
		        }
		        else 
		        {
		            MismatchedSetException mse = new MismatchedSetException(null,input);
		            Recover(mse);
		            throw mse;}


		        }
		        break;

		}
	}
	// $ANTLR end "SIGN"

	// $ANTLR start "EXPONENT"
	[GrammarRule("EXPONENT")]
	private void mEXPONENT()
	{
		if ( input.LA(1) == MODE || input.LA(1) == T__101 ) 
		{
		    input.Consume();
		}
		else 
		{
		    MismatchedSetException mse = new MismatchedSetException(null,input);
		    Recover(mse);
		    throw mse;}

		int alt22 = 2;
		int LA22_0 = input.LA(1);

		if ( (LA22_0 == NULL || LA22_0 == BUTTON) )
		{
		    alt22 = 1;
		}
		switch (alt22) 
		{
		    case 1 :
		        {
		        if ( input.LA(1) == NULL || input.LA(1) == BUTTON ) 
		        {
		            input.Consume();
		        }
		        else 
		        {
		            MismatchedSetException mse = new MismatchedSetException(null,input);
		            Recover(mse);
		            throw mse;}


		        }
		        break;

		}

		int cnt23 = 0;
		do 
		{
		    int alt23 = 2;
		    int LA23_0 = input.LA(1);

		    if ( ((LA23_0 >= LABEL && LA23_0 <= TABCONTROL)) )
		    {
		        alt23 = 1;
		    }


		    switch (alt23) 
			{
				case 1 :
				    {
				    	MatchRange(LABEL, TABCONTROL); 

				    }
				    break;

				default:
				    if (cnt23 >= 1) goto loop23;
			            EarlyExitException eee23 =
			                new EarlyExitException(21, input);
			            throw eee23;
			    }
			    cnt23++;
		} while (true);

		loop23:
			;	// Stops C# compiler whining that label 'loop23' has no statements


	}
	// $ANTLR end "EXPONENT"

	// $ANTLR start "HEX_DIGIT"
	[GrammarRule("HEX_DIGIT")]
	private void mHEX_DIGIT()
	{
		if ( (input.LA(1) >= LABEL && input.LA(1) <= TABCONTROL) || (input.LA(1) >= GRAPH && input.LA(1) <= MENU) || (input.LA(1) >= 'a' && input.LA(1) <= 'f') ) 
		{
		    input.Consume();
		}
		else 
		{
		    MismatchedSetException mse = new MismatchedSetException(null,input);
		    Recover(mse);
		    throw mse;
		}

	}
	// $ANTLR end "HEX_DIGIT"

	// $ANTLR start "OCTAL_ESC"
	[GrammarRule("OCTAL_ESC")]
	private void mOCTAL_ESC()
	{
		int alt24 = 3;
		int LA24_0 = input.LA(1);

		if ( (LA24_0 == COMMENT) )
		{
		    int LA24_1 = input.LA(2);

		    if ( ((LA24_1 >= LABEL && LA24_1 <= NUMERICUPDOWN)) )
		    {
		        int LA24_3 = input.LA(3);

		        if ( ((LA24_3 >= LABEL && LA24_3 <= RADIOBUTTON)) )
		        {
		            int LA24_5 = input.LA(4);

		            if ( ((LA24_5 >= LABEL && LA24_5 <= RADIOBUTTON)) )
		            {
		                alt24 = 1;
		            }
		            else 
		            {
		                alt24 = 2;
		            }
		        }
		        else 
		        {
		            alt24 = 3;
		        }
		    }
		    else if ( ((LA24_1 >= PANEL && LA24_1 <= RADIOBUTTON)) )
		    {
		        int LA24_4 = input.LA(3);

		        if ( ((LA24_4 >= LABEL && LA24_4 <= RADIOBUTTON)) )
		        {
		            alt24 = 2;
		        }
		        else 
		        {
		            alt24 = 3;
		        }
		    }
		    else 
		    {
		        NoViableAltException nvae24 =
		            new NoViableAltException("", 22, 1, input);

		        throw nvae24;
		    }
		}
		else 
		{
		    NoViableAltException nvae24 =
		        new NoViableAltException("", 22, 0, input);

		    throw nvae24;
		}
		switch (alt24) 
		{
		   	case 1 :
		   	    {
		   	    	Match(COMMENT); 
		   	    	MatchRange(LABEL, NUMERICUPDOWN); 
		   	    	MatchRange(LABEL, RADIOBUTTON); 
		   	    	MatchRange(LABEL, RADIOBUTTON); 

		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    	Match(COMMENT); 
		   	    	MatchRange(LABEL, RADIOBUTTON); 
		   	    	MatchRange(LABEL, RADIOBUTTON); 

		   	    }
		   	    break;
		   	case 3 :
		   	    {
		   	    	Match(COMMENT); 
		   	    	MatchRange(LABEL, RADIOBUTTON); 

		   	    }
		   	    break;

		}
	}
	// $ANTLR end "OCTAL_ESC"

	// $ANTLR start "UNICODE_ESC"
	[GrammarRule("UNICODE_ESC")]
	private void mUNICODE_ESC()
	{
		Match(COMMENT); 
		Match('u'); 
		mHEX_DIGIT(); 
		mHEX_DIGIT(); 
		mHEX_DIGIT(); 
		mHEX_DIGIT(); 


	}
	// $ANTLR end "UNICODE_ESC"

	// $ANTLR start "NL"
	[GrammarRule("NL")]
	private void mNL()
	{
		int _type = NL;
		int _channel = DEFAULT_TOKEN_CHANNEL;

		int alt25 = 2;
		int LA25_0 = input.LA(1);

		if ( (LA25_0 == COMPLEX) )
		{
		    alt25 = 1;
		}
		switch (alt25) 
		{
		    case 1 :
		        {
		        	Match(COMPLEX); 

		        }
		        break;

		}

		Match(OBJCALL); 

		state.type = _type;
		state.channel = _channel;
	}
	// $ANTLR end "NL"

	public override void mTokens() // throws RecognitionException 
	{
		int alt26 = 88;
		try 
		{
		    alt26 = dfa24.Predict(input);
		}
		catch (NoViableAltException)
		{
		    throw;
		}
		switch (alt26) 
		{
		   	case 1 :
		   	    {
		   	    	mIF(); 

		   	    }
		   	    break;
		   	case 2 :
		   	    {
		   	    	mSWITCH(); 

		   	    }
		   	    break;
		   	case 3 :
		   	    {
		   	    	mCASE(); 

		   	    }
		   	    break;
		   	case 4 :
		   	    {
		   	    	mBREAK(); 

		   	    }
		   	    break;
		   	case 5 :
		   	    {
		   	    	mELSE(); 

		   	    }
		   	    break;
		   	case 6 :
		   	    {
		   	    	mASSIGN(); 

		   	    }
		   	    break;
		   	case 7 :
		   	    {
		   	    	mPRINT(); 

		   	    }
		   	    break;
		   	case 8 :
		   	    {
		   	    	mWHILE(); 

		   	    }
		   	    break;
		   	case 9 :
		   	    {
		   	    	mFOR(); 

		   	    }
		   	    break;
		   	case 10 :
		   	    {
		   	    	mRETURN(); 

		   	    }
		   	    break;
		   	case 11 :
		   	    {
		   	    	mDEF(); 

		   	    }
		   	    break;
		   	case 12 :
		   	    {
		   	    	mADD(); 

		   	    }
		   	    break;
		   	case 13 :
		   	    {
		   	    	mPOW(); 

		   	    }
		   	    break;
		   	case 14 :
		   	    {
		   	    	mSUB(); 

		   	    }
		   	    break;
		   	case 15 :
		   	    {
		   	    	mMUL(); 

		   	    }
		   	    break;
		   	case 16 :
		   	    {
		   	    	mDIV(); 

		   	    }
		   	    break;
		   	case 17 :
		   	    {
		   	    	mEQ(); 

		   	    }
		   	    break;
		   	case 18 :
		   	    {
		   	    	mGTEQ(); 

		   	    }
		   	    break;
		   	case 19 :
		   	    {
		   	    	mLTEQ(); 

		   	    }
		   	    break;
		   	case 20 :
		   	    {
		   	    	mNEQ(); 

		   	    }
		   	    break;
		   	case 21 :
		   	    {
		   	    	mLT(); 

		   	    }
		   	    break;
		   	case 22 :
		   	    {
		   	    	mGT(); 

		   	    }
		   	    break;
		   	case 23 :
		   	    {
		   	    	mPI(); 

		   	    }
		   	    break;
		   	case 24 :
		   	    {
		   	    	mNLOG(); 

		   	    }
		   	    break;
		   	case 25 :
		   	    {
		   	    	mCLASS(); 

		   	    }
		   	    break;
		   	case 26 :
		   	    {
		   	    	mPRIVATE(); 

		   	    }
		   	    break;
		   	case 27 :
		   	    {
		   	    	mDOT(); 

		   	    }
		   	    break;
		   	case 28 :
		   	    {
		   	    	mNEW(); 

		   	    }
		   	    break;
		   	case 29 :
		   	    {
		   	    	mDELETE(); 

		   	    }
		   	    break;
		   	case 30 :
		   	    {
		   	    	mNULL(); 

		   	    }
		   	    break;
		   	case 31 :
		   	    {
		   	    	mFORM(); 

		   	    }
		   	    break;
		   	case 32 :
		   	    {
		   	    	mBUTTON(); 

		   	    }
		   	    break;
		   	case 33 :
		   	    {
		   	    	mCHECKBOX(); 

		   	    }
		   	    break;
		   	case 34 :
		   	    {
		   	    	mCOMBOBOX(); 

		   	    }
		   	    break;
		   	case 35 :
		   	    {
		   	    	mLABEL(); 

		   	    }
		   	    break;
		   	case 36 :
		   	    {
		   	    	mLISTBOX(); 

		   	    }
		   	    break;
		   	case 37 :
		   	    {
		   	    	mLISTVIEW(); 

		   	    }
		   	    break;
		   	case 38 :
		   	    {
		   	    	mNUMERICUPDOWN(); 

		   	    }
		   	    break;
		   	case 39 :
		   	    {
		   	    	mPANEL(); 

		   	    }
		   	    break;
		   	case 40 :
		   	    {
		   	    	mPICTUREBOX(); 

		   	    }
		   	    break;
		   	case 41 :
		   	    {
		   	    	mPROGRESSBAR(); 

		   	    }
		   	    break;
		   	case 42 :
		   	    {
		   	    	mRADIOBUTTON(); 

		   	    }
		   	    break;
		   	case 43 :
		   	    {
		   	    	mSPLITTER(); 

		   	    }
		   	    break;
		   	case 44 :
		   	    {
		   	    	mTABCONTROL(); 

		   	    }
		   	    break;
		   	case 45 :
		   	    {
		   	    	mTEXTBOX(); 

		   	    }
		   	    break;
		   	case 46 :
		   	    {
		   	    	mTRACKBAR(); 

		   	    }
		   	    break;
		   	case 47 :
		   	    {
		   	    	mTREEVIEW(); 

		   	    }
		   	    break;
		   	case 48 :
		   	    {
		   	    	mDATETIME(); 

		   	    }
		   	    break;
		   	case 49 :
		   	    {
		   	    	mGRID(); 

		   	    }
		   	    break;
		   	case 50 :
		   	    {
		   	    	mFILELIST(); 

		   	    }
		   	    break;
		   	case 51 :
		   	    {
		   	    	mSTRINGEDIT(); 

		   	    }
		   	    break;
		   	case 52 :
		   	    {
		   	    	mGRAPH(); 

		   	    }
		   	    break;
		   	case 53 :
		   	    {
		   	    	mMETER(); 

		   	    }
		   	    break;
		   	case 54 :
		   	    {
		   	    	mNAMEAS(); 

		   	    }
		   	    break;
		   	case 55 :
		   	    {
		   	    	mSAMEAS(); 

		   	    }
		   	    break;
		   	case 56 :
		   	    {
		   	    	mMODE(); 

		   	    }
		   	    break;
		   	case 57 :
		   	    {
		   	    	mMENU(); 

		   	    }
		   	    break;
		   	case 58 :
		   	    {
		   	    	mMATH(); 

		   	    }
		   	    break;
		   	case 59 :
		   	    {
		   	    	mCAL(); 

		   	    }
		   	    break;
		   	case 60 :
		   	    {
		   	    	mCOMPLEX(); 

		   	    }
		   	    break;
		   	case 61 :
		   	    {
		   	    	mSCREEN(); 

		   	    }
		   	    break;
		   	case 62 :
		   	    {
		   	    	mCONTROL(); 

		   	    }
		   	    break;
		   	case 63 :
		   	    {
		   	    	mIO(); 

		   	    }
		   	    break;
		   	case 64 :
		   	    {
		   	    	mUSB(); 

		   	    }
		   	    break;
		   	case 65 :
		   	    {
		   	    	mSYS(); 

		   	    }
		   	    break;
		   	case 66 :
		   	    {
		   	    	mARRAY(); 

		   	    }
		   	    break;
		   	case 67 :
		   	    {
		   	    	mDICTIONARY(); 

		   	    }
		   	    break;
		   	case 68 :
		   	    {
		   	    	mT__97(); 

		   	    }
		   	    break;
		   	case 69 :
		   	    {
		   	    	mT__98(); 

		   	    }
		   	    break;
		   	case 70 :
		   	    {
		   	    	mT__99(); 

		   	    }
		   	    break;
		   	case 71 :
		   	    {
		   	    	mT__100(); 

		   	    }
		   	    break;
		   	case 72 :
		   	    {
		   	    	mT__101(); 

		   	    }
		   	    break;
		   	case 73 :
		   	    {
		   	    	mT__102(); 

		   	    }
		   	    break;
		   	case 74 :
		   	    {
		   	    	mT__103(); 

		   	    }
		   	    break;
		   	case 75 :
		   	    {
		   	    	mT__104(); 

		   	    }
		   	    break;
		   	case 76 :
		   	    {
		   	    	mT__105(); 

		   	    }
		   	    break;
		   	case 77 :
		   	    {
		   	    	mBOOLEAN(); 

		   	    }
		   	    break;
		   	case 78 :
		   	    {
		   	    	mID(); 

		   	    }
		   	    break;
		   	case 79 :
		   	    {
		   	    	mINTEGER(); 

		   	    }
		   	    break;
		   	case 80 :
		   	    {
		   	    	mINT(); 

		   	    }
		   	    break;
		   	case 81 :
		   	    {
		   	    	mFLOAT(); 

		   	    }
		   	    break;
		   	case 82 :
		   	    {
		   	    	mCOMMENT(); 

		   	    }
		   	    break;
		   	case 83 :
		   	    {
		   	    	mWS(); 

		   	    }
		   	    break;
		   	case 84 :
		   	    {
		   	    	mSTRING(); 

		   	    }
		   	    break;
		   	case 85 :
		   	    {
		   	    	mCHAR(); 

		   	    }
		   	    break;
		   	case 86 :
		   	    {
		   	    	mHEXNUM(); 

		   	    }
		   	    break;
		   	case 87 :
		   	    {
		   	    	mESC_SEQ(); 

		   	    }
		   	    break;
		   	case 88 :
		   	    {
		   	    	mNL(); 

		   	    }
		   	    break;

		}
	}


	#region DFA
	private static readonly bool[] decisionCanBacktrack = new bool[0];
	protected override void InitDFAs()
	{
		base.InitDFAs();
		dfa10 = new DFA10(this);
		dfa24 = new DFA24(this);
	}

	// The DFA tables are empty: a decision tries each alternative in turn and takes the one that
	// matches the most input, the first listed on a tie (so keywords win over ID).
	private static int LongestAlt(IIntStream input, int alts, Action<int> tryAlt, NoViableAltException none)
	{
		int best = 0, bestLength = 0, start = input.Index;
		for (int alt = 1; alt <= alts; alt++)
		{
			int marker = input.Mark();
			try
			{
				tryAlt(alt);
				if (input.Index - start > bestLength) { best = alt; bestLength = input.Index - start; }
			}
			catch (RecognitionException) { }
			finally { input.Rewind(marker); }
		}
		if (best == 0) throw none;
		return best;
	}

	private class DFA10 : DFA
	{
		private const string DFA10_eotS =
			"\u0006\uFFFF";
		private const string DFA10_eofS =
			"\u0006\uFFFF";
		private const string DFA10_minS =
			"";

		private const string DFA10_maxS =
			"";

		private const string DFA10_acceptS =
			"";
		private const string DFA10_specialS =
			"\u0006\uFFFF}>";
		private static readonly string[] DFA10_transitionS = {
			"",
			"",
			"",
			"",
			"",
			""
		};

		private static readonly short[] DFA10_eot = DFA.UnpackEncodedString(DFA10_eotS);
		private static readonly short[] DFA10_eof = DFA.UnpackEncodedString(DFA10_eofS);
		private static readonly char[] DFA10_min = DFA.UnpackEncodedStringToUnsignedChars(DFA10_minS);
		private static readonly char[] DFA10_max = DFA.UnpackEncodedStringToUnsignedChars(DFA10_maxS);
		private static readonly short[] DFA10_accept = DFA.UnpackEncodedString(DFA10_acceptS);
		private static readonly short[] DFA10_special = DFA.UnpackEncodedString(DFA10_specialS);
		private static readonly short[][] DFA10_transition;

		static DFA10()
		{
			int numStates = DFA10_transitionS.Length;
			DFA10_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA10_transition[i] = DFA.UnpackEncodedString(DFA10_transitionS[i]);
			}
		}

		public DFA10( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 10;
			this.eot = DFA10_eot;
			this.eof = DFA10_eof;
			this.min = DFA10_min;
			this.max = DFA10_max;
			this.accept = DFA10_accept;
			this.special = DFA10_special;
			this.transition = DFA10_transition;
		}

		public override string Description
		{
			get { return "405:1: FLOAT : ( SIGN ( '0' .. '9' )+ '.' ( '0' .. '9' )* ( EXPONENT )? | SIGN '.' ( '0' .. '9' )+ ( EXPONENT )? | SIGN ( '0' .. '9' )+ EXPONENT );"; }
		}

		int forced;
		public override int Predict(IIntStream input)
		{
			FoxScriptLexer lexer = (FoxScriptLexer)recognizer;
			return forced > 0 ? forced : LongestAlt(input, 3, alt => { forced = alt; try { lexer.mFLOAT(); } finally { forced = 0; } }, new NoViableAltException(Description, 10, 0, input));
		}

		public override void Error(NoViableAltException nvae)
		{
		}
	}

	private class DFA24 : DFA
	{
		private const string DFA24_eotS =
			"\u0040\uFFFF";
		private const string DFA24_eofS =
			"\u018d\uFFFF";
		private const string DFA24_minS =
			"";

		private const string DFA24_maxS =
			"";

		private const string DFA24_acceptS =
			"";
		private const string DFA24_specialS =
			"\u018d\uFFFF}>";
		private static readonly string[] DFA24_transitionS = {
			"",
			"\u00018",
			"\u00019",
			"",
			"\u0001<",
			"\u0001=",
			"\u0001>",
			"\u0001@",
			"\u0001A",
			"",
			"\u0001D",
			"\u0001E",
			"",
			"",
			"",
			"",
			"",
			"\u0001L",
			"\u0001N",
			"",
			"",
			"",
			"\nH",
			"",
			"",
			"\u0001\\",
			"",
			"",
			"\u0001b",
			"",
			"",
			"",
			"\u0001m",
			"",
			"\u0001q",
			"\u0001r",
			"\u0001s",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"\u0001t",
			"",
			"",
			"\u0001w",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"\u0001y",
			"\u0001z",
			"\u0001{",
			"\u0001|",
			"\u0001}",
			"",
			"",
			"\u0001~",
			"\u0001\u007f",
			"\u0001\u0080",
			"\u0001\u0081",
			"\u0001\u0082",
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
			"\u0001\u0086",
			"\u0001\u0087",
			"\u0001\u0088",
			"\u0001\u0089",
			"\u0001\u008a",
			"\u0001\u008b",
			"",
			"\u0001\u008c",
			"\u0001\u008d",
			"\u0001\u008e",
			"\u0001\u008f",
			"\u0001\u0090",
			"\u0001\u0091",
			"",
			"\u0001\u0094",
			"\u0001\u0095",
			"\u0001\u0096",
			"\u0001\u0097",
			"\u0001\u0098",
			"\u0001\u0099",
			"\u0001\u009a",
			"\u0001\u009b",
			"\u0001\u009c",
			"\u0001\u009d",
			"\u0001\u009e",
			"",
			"\u0001\u00a1",
			"\u0001\u00a2",
			"",
			"",
			"\u0001\u00a7",
			"\u0001\u00a8",
			"",
			"\u0001\u00aa",
			"\u0001\u00ab",
			"\u0001\u00ac",
			"",
			"",
			"",
			"",
			"\u0001\u00ad",
			"\u0001\u00ae",
			"\u0001\u00af",
			"\u0001\u00b0",
			"\u0001\u00b1",
			"",
			"\u0001\u00b4",
			"",
			"\u0001\u00b6",
			"\u0001\u00b7",
			"",
			"\u0001\u00b9",
			"",
			"\u0001\u00ba",
			"\u0001\u00bb",
			"\u0001\u00bc",
			"\u0001\u00bd",
			"\u0001\u00be",
			"\u0001\u00bf",
			"",
			"\u0001\u00c1",
			"\u0001\u00c2",
			"\u0001\u00c3",
			"\u0001\u00c4",
			"\u0001\u00c5",
			"",
			"\u0001\u00c8",
			"\u0001\u00c9",
			"\u0001\u00ca",
			"\u0001\u00cb",
			"\u0001\u00cc",
			"\u0001\u00cd",
			"\u0001\u00ce",
			"\u0001\u00cf",
			"\u0001\u00d0",
			"",
			"\u0001\u00d2",
			"\u0001\u00d3",
			"\u0001\u00d4",
			"\u0001\u00d5",
			"\u0001\u00d6",
			"\u0001\u00d7",
			"\u0001\u00d8",
			"\u0001\u00d9",
			"\u0001\u00da",
			"\u0001\u00db",
			"\u0001\u00dc",
			"\u0001\u00dd",
			"",
			"",
			"\u0001\u00df",
			"\u0001\u00e0",
			"\u0001\u00e1",
			"",
			"\u0001\u00e3",
			"\u0001\u00e4",
			"",
			"\u0001\u00e6",
			"\u0001\u00e7",
			"\u0001\u00e8",
			"",
			"\u0001\u00e9",
			"\u0001\u00ea",
			"",
			"\u0001\u00eb",
			"\u0001\u00ec",
			"\u0001\u00ed",
			"\u0001\u00ee",
			"",
			"\u0001\u00f0",
			"\u0001\u00f1",
			"",
			"",
			"",
			"\u0001\u00f4",
			"\u0001\u00f5",
			"\u0001\u00f6",
			"\u0001\u00f7",
			"\u0001\u00f8",
			"\u0001\u00f9",
			"\u0001\u00fa",
			"\u0001\u00fb",
			"",
			"\u0001\u00fe",
			"\u0001\u00ff",
			"\u0001\u0100",
			"\u0001\u0101",
			"\u0001\u0102",
			"",
			"\u0001\u0103",
			"\u0001\u0104",
			"\u0001\u0105",
			"\u0001\u0106",
			"\u0001\u0107",
			"\u0001\u0108",
			"",
			"\u0001\u010a",
			"\u0001\u010b",
			"",
			"",
			"",
			"",
			"\u0001\u010f",
			"",
			"\u0001\u0111",
			"",
			"",
			"",
			"",
			"",
			"\u0001\u0115",
			"",
			"",
			"\u0001\u0117",
			"\u0001\u0118",
			"",
			"\u0001\u011a",
			"\u0001\u011b",
			"",
			"\u0001\u011c",
			"\u0001\u011d",
			"",
			"",
			"\u0001\u011e",
			"\u0001\u011f",
			"\u0001\u0120",
			"\u0001\u0121",
			"\u0001\u0122",
			"\u0001\u0123",
			"\u0001\u0124",
			"",
			"\u0001\u0126",
			"\u0001\u0127",
			"\u0001\u0128",
			"\u0001\u0129",
			"\u0001\u012a",
			"\u0001\u012b",
			"\u0001\u012c",
			"\u0001\u012d",
			"\u0001\u012e",
			"\u0001\u012f",
			"\u0001\u0130",
			"\u0001\u0131",
			"\u0001\u0132",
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
			"\u0001\u0137",
			"",
			"",
			"",
			"",
			"\u0001\u013a",
			"\u0001\u013b",
			"\u0001\u013c",
			"",
			"\u0001\u013e",
			"",
			"\u0001\u0140",
			"\u0001\u0141",
			"\u0001\u0142",
			"\u0001\u0143",
			"\u0001\u0144",
			"",
			"\u0001\u0145",
			"\u0001\u0146",
			"\u0001\u0147",
			"\u0001\u0148",
			"\u0001\u0149",
			"",
			"",
			"\u0001\u014c",
			"\u0001\u014d",
			"\u0001\u014e",
			"\u0001\u014f",
			"\u0001\u0150",
			"\u0001\u0151",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"\u0001\u0153",
			"\u0001\u0154",
			"\u0001\u0155",
			"",
			"\u0001\u0156",
			"",
			"\u0001\u0157",
			"\u0001\u0158",
			"",
			"",
			"\u0001\u015b",
			"",
			"\u0001\u015d",
			"\u0001\u015e",
			"\u0001\u015f",
			"\u0001\u0160",
			"",
			"",
			"\u0001\u0161",
			"",
			"\u0001\u0163",
			"\u0001\u0164",
			"\u0001\u0165",
			"\u0001\u0166",
			"",
			"\u0001\u0167",
			"\u0001\u0168",
			"\u0001\u0169",
			"",
			"",
			"",
			"",
			"",
			"\u0001\u016d",
			"",
			"",
			"\u0001\u016f",
			"",
			"\u0001\u0171",
			"\u0001\u0172",
			"",
			"",
			"",
			"",
			"\u0001\u0176",
			"\u0001\u0177",
			"\u0001\u0178",
			"\u0001\u0179",
			"",
			"",
			"",
			"\u0001\u017a",
			"",
			"\u0001\u017b",
			"",
			"\u0001\u017c",
			"\u0001\u017d",
			"",
			"",
			"",
			"\u0001\u017e",
			"",
			"\u0001\u0180",
			"\u0001\u0181",
			"\u0001\u0182",
			"\u0001\u0183",
			"",
			"",
			"",
			"",
			"",
			"\u0001\u0188",
			"",
			"",
			"",
			"",
			"",
			"",
			"\u0001\u018b",
			"",
			"",
			"",
			""
		};

		private static readonly short[] DFA24_eot = DFA.UnpackEncodedString(DFA24_eotS);
		private static readonly short[] DFA24_eof = DFA.UnpackEncodedString(DFA24_eofS);
		private static readonly char[] DFA24_min = DFA.UnpackEncodedStringToUnsignedChars(DFA24_minS);
		private static readonly char[] DFA24_max = DFA.UnpackEncodedStringToUnsignedChars(DFA24_maxS);
		private static readonly short[] DFA24_accept = DFA.UnpackEncodedString(DFA24_acceptS);
		private static readonly short[] DFA24_special = DFA.UnpackEncodedString(DFA24_specialS);
		private static readonly short[][] DFA24_transition;

		static DFA24()
		{
			int numStates = DFA24_transitionS.Length;
			DFA24_transition = new short[numStates][];
			for ( int i=0; i < numStates; i++ )
			{
				DFA24_transition[i] = DFA.UnpackEncodedString(DFA24_transitionS[i]);
			}
		}

		public DFA24( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 24;
			this.eot = DFA24_eot;
			this.eof = DFA24_eof;
			this.min = DFA24_min;
			this.max = DFA24_max;
			this.accept = DFA24_accept;
			this.special = DFA24_special;
			this.transition = DFA24_transition;
		}

		public override string Description
		{
			get { return "1:1: Tokens : ( IF | SWITCH | CASE | BREAK | ELSE | ASSIGN | PRINT | WHILE | FOR | RETURN | DEF | ADD | POW | SUB | MUL | DIV | EQ | GTEQ | LTEQ | NEQ | LT | GT | PI | NLOG | CLASS | PRIVATE | DOT | NEW | DELETE | NULL | FORM | BUTTON | CHECKBOX | COMBOBOX | LABEL | LISTBOX | LISTVIEW | NUMERICUPDOWN | PANEL | PICTUREBOX | PROGRESSBAR | RADIOBUTTON | SPLITTER | TABCONTROL | TEXTBOX | TRACKBAR | TREEVIEW | DATETIME | GRID | FILELIST | STRINGEDIT | GRAPH | METER | NAMEAS | SAMEAS | MODE | MENU | MATH | CAL | COMPLEX | SCREEN | CONTROL | IO | USB | SYS | ARRAY | DICTIONARY | T__97 | T__98 | T__99 | T__100 | T__101 | T__102 | T__103 | T__104 | T__105 | BOOLEAN | ID | INTEGER | INT | FLOAT | COMMENT | WS | STRING | CHAR | HEXNUM | ESC_SEQ | NL );"; }
		}

		int forced;
		public override int Predict(IIntStream input)
		{
			FoxScriptLexer lexer = (FoxScriptLexer)recognizer;
			return forced > 0 ? forced : LongestAlt(input, 88, alt => { forced = alt; try { lexer.mTokens(); } finally { forced = 0; } }, new NoViableAltException(Description, 24, 0, input));
		}

		public override void Error(NoViableAltException nvae)
		{
		}
	}



	#endregion DFA
}
} // namespace 
