/*
 * A tree-walking interpreter for the script language. Source text goes through the ANTLR lexer and
 * parser into a FoxScriptAST, and exec then dispatches on each node's token type to a statement or
 * expression handler. Variables live in MemorySpace objects: a globals space, a currentSpace where
 * new names land, and a stack of frames that CallFunction pushes and pops. Lookups search the top
 * frame, then class instances on the stack, then globals. A script `return` is a thrown
 * ReturnValue that CallFunction catches. Values the interpreter does not handle itself are reached
 * through reflection in CallObject, and some built-in types are handed to HostInterpreter.
 */
namespace Agilent.CYVOTOR.FoxScript
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Agilent.FieldFox.Utility;
    using Agilent.CYVOTOR.Utility;
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;

    /// <summary>
    /// One instance holds all run state: lexer, parser, roots, frames and the current space. A
    /// second interp call on the same object therefore replaces everything the first one set up.
    /// </summary>
    public class Interpreter
    {
        /// <summary>
        /// Receives errors, print output and messages. Only interp checks it for null; exec, block,
        /// arrayaccess, load and CallObject call it directly, so it must be assigned before running
        /// any script that prints or fails.
        /// </summary>
        public IInterpreterListener listener;

        // stack of dynamic method memory spaces
        private System.Collections.Generic.Stack<MemorySpace> stack;  

        // The root of the AST
        private FoxScriptAST root = null;

        // The root of the AST of the last run that initialized the globals
        private FoxScriptAST appRoot = null;

        // Tokens
        private TokenRewriteStream tokens;
        /// <summary>
        /// Both are rebuilt on every interp call; the lexer also gets a back-reference to this
        /// interpreter through its Interp property.
        /// </summary>
        private FoxScriptLexer lex;
        private FoxScriptParser parser;

        // AST construction
        private FoxTreeAdaptor m_treeAdaptor;

        /// <summary>
        /// Evaluates the COMPLEX, DATETIME, CONTROL, GUI, SYSTEM and ADD type nodes in instance,
        /// and receives TestMode. When it is null, instance throws for those node types.
        /// </summary>
        public IHostInterpreter HostInterpreter;

        /// <summary>
        /// Resolves the function names used by call and ExecuteCallbackFunction. The constructor
        /// does not create it; interp with initializeGlobals true replaces it with a fresh scope,
        /// or it must be assigned from outside.
        /// </summary>
        public GlobalScope GlobalScope { get; set; }
        public ScriptEngine Engine { get; set; }
        
        //
        // The "current" memory space that we're running in
        // 
        private MemorySpace m_globals;
        /// <summary>
        /// The space where an assignment to an unknown name stores the value. CallFunction and
        /// method calls on class instances swap it and put the old value back in their finally
        /// blocks.
        /// </summary>
        private MemorySpace currentSpace;

        /// <summary>
        /// Only the constructor creates this space, and Reset does not clear it. Values stored here
        /// therefore carry across interp calls, even with initializeGlobals true, unless the setter
        /// replaces the space.
        /// </summary>
        public MemorySpace globals
        {
            get { return m_globals; }
            set { m_globals = value; }
        }

        /// <summary>
        /// Cleared at the start of Execute and interp. Execute returns its contents in place of a
        /// null result.
        /// </summary>
        public string OutputBuffer { get; set; }

        public bool TraceMode;

        /// <summary>
        /// Static, so all Interpreter instances share one object, and a Reset in any instance
        /// replaces it for all of them. ret stores the value and throws this object; CallFunction
        /// reads r.value right away. For example, `return 5` puts 5 here, the throw unwinds to
        /// CallFunction, and 5 becomes the call's result.
        /// </summary>
        public static ReturnValue SharedReturnValue { get; private set; }

        private bool m_TestMode = false;

        /// <summary>
        /// The setter forwards the flag to HostInterpreter only if one is already assigned. Assign
        /// HostInterpreter before setting TestMode, or the host never sees the flag.
        /// </summary>
        public bool TestMode
        {
            get { return m_TestMode; }
            set
            {
                m_TestMode = value;
                if (HostInterpreter != null)
                {
                    HostInterpreter.TestMode = m_TestMode;
                }
            }
        }

        
        /// <summary>
        /// globals must exist before Reset, and currentSpace points at it, so top-level assignments
        /// land in globals from the first run on.
        /// </summary>
        public Interpreter()
        {
            globals = new MemorySpace("globals");
            currentSpace = globals;
            Reset();
        }

        // Re-usable variables and structures
        private void Reset()
        {
            // Replaces the static shared return object, which affects every instance, not only
            // this one.
            SharedReturnValue = new ReturnValue();

            // Drops every call frame, including any caller space that earlier calls left on the
            // stack.
            stack = new System.Collections.Generic.Stack<MemorySpace>();

            // interp hands this adaptor to its parser, so the adaptor is replaced only when
            // globals are initialized.
            m_treeAdaptor = new FoxTreeAdaptor();            
        }

        /// <summary>
        /// Runs a single node through exec. Statement nodes make exec return null, so for them the
        /// caller gets OutputBuffer, which is "" since it was just cleared. A RETURN node at this
        /// level is not caught here; the thrown ReturnValue reaches the caller.
        /// </summary>
        public object Execute(FoxScriptAST ast)
        {
            OutputBuffer = "";
            object retval = exec(ast);
            if (retval == null)
            {
                return OutputBuffer;
            }
            else
            {
                return retval;
            }
        }

        /// <summary>
        /// Parses text with its own lexer, token stream, parser and adaptor, leaving the tokens,
        /// parser and root fields untouched. `print ... ast` uses it. It returns null when the
        /// parser counts any syntax error.
        /// </summary>
        private FoxScriptAST GetAST(string aString)
        {
            FoxScriptAST ast = null;
            ANTLRStringStream input = new ANTLRStringStream(aString);
            FoxScriptLexer lexer = new FoxScriptLexer(input);
            TokenRewriteStream tokens = new TokenRewriteStream(lexer);
            FoxScriptParser parser = new FoxScriptParser(tokens, this);
            parser.TreeAdaptor = new FoxTreeAdaptor();
            FoxScriptParser.program_return r = parser.Program();
            if (parser.NumberOfSyntaxErrors == 0)
            {
                ast = (FoxScriptAST)r.Tree;
            }

            return ast;
        }

        /// <summary>The common entry point; automatically called whenever anything is fed to the script engine</summary>
        /// <param name="input">The incoming primative, which could be a class, a statement, or whatever</param>
        /// <param name="initializeGlobals">For debug wizard usage we sometimes don't want to reset the globals ever</param>
        /// <returns>Whatever value is returned from the script engine, if anything</returns>
        public object interp(ICharStream input, bool initializeGlobals)
        {
            // establish/re-establish the lexer/token stream
            lex = new FoxScriptLexer(input); 
            // The back-reference is set before the token stream wraps the lexer, so the lexer can
            // reach the interpreter while tokens are pulled during parsing.
            lex.Interp = this;
            tokens = new TokenRewriteStream(lex);

            object retval = null;
            OutputBuffer = "";
            // The listener is cleared at the start of every run, so messages from a previous run
            // are gone.
            if (listener != null)
            {
                listener.Clear();
            }

            // With false, GlobalScope, the frame stack and currentSpace stay as the last run left
            // them, so a snippet run later can still see functions and variables defined earlier.
            if (initializeGlobals)
            {
                // Reset must come before the new GlobalScope and the currentSpace reset, so the
                // run starts with an empty stack and a fresh shared return object.
                Reset();
                GlobalScope = new GlobalScope();

                // top-level Scope is "globals"
                currentSpace = globals;
            }
           
            // use the new token stream structure and parse it into the AST
            parser = new FoxScriptParser(tokens, this);
            // Uses the shared adaptor from Reset, unlike GetAST, which builds its own.
            parser.TreeAdaptor = m_treeAdaptor;
            FoxScriptParser.program_return r = parser.Program();
            // If the parser counts any syntax error, nothing runs and interp returns null.
            if (parser.NumberOfSyntaxErrors == 0)
            {
                this.root = (FoxScriptAST)r.Tree;
                if (initializeGlobals)
                {
                    this.appRoot = (FoxScriptAST)r.Tree;
                }

                // The root is run as a block, so the value of its last top-level statement becomes
                // interp's result. A `return` at the top level escapes as a thrown ReturnValue.
                retval = block(this.root); // execute the new AST
            }

            return retval;
        }


        /*  Takes a FoxScript AST object and runs it in the host language
        Output is produced by the print command */
        object exec(FoxScriptAST t)
        {
            object retval = null;
            try
            {
                // Statement handlers leave retval null; only expression nodes, CALL and NEW
                // produce a value.
                switch (t.Type)
                {
                    case FoxScriptLexer.BLOCK:
                        block(t);
                        break;
                    case FoxScriptLexer.ASSIGN:
                        assign(t);
                        break;
                    case FoxScriptLexer.RETURN:
                        ret(t);
                        break;
                    case FoxScriptLexer.PRINT:
                        print(t);
                        break;
                    case FoxScriptLexer.IF:
                        ifstat(t);
                        break;
                    case FoxScriptLexer.SWITCH:
                        switchstat(t);
                        break;
                    case FoxScriptLexer.WHILE:
                        whileloop(t);
                        break;
                    case FoxScriptLexer.FOR:
                        forloop(t);
                        break;
                    case FoxScriptLexer.CALL:
                        retval = call(t);
                        break;
                    case FoxScriptLexer.NEW:
                        retval = instance(t);
                        break;
                    // ADD goes through add, which only forwards to op, so it shares the string,
                    // int, double and Complex rules of the other arithmetic operators.
                    case FoxScriptLexer.ADD:
                        retval = add(t);
                        break;
                    case FoxScriptLexer.POW:
                    case FoxScriptLexer.SUB:
                    case FoxScriptLexer.MUL:
                    case FoxScriptLexer.DIV:
                        retval = op(t);
                        break;
                    case FoxScriptLexer.EQ:
                        retval = eq(t);
                        break;
                    case FoxScriptLexer.NEQ:
                        retval = neq(t);
                        break;
                    case FoxScriptLexer.LT:
                        retval = lt(t);
                        break;
                    case FoxScriptLexer.GT:
                        retval = gt(t);
                        break;
                    case FoxScriptLexer.GTEQ:
                        retval = gteq(t);
                        break;
                    case FoxScriptLexer.LTEQ:
                        retval = lteq(t);
                        break;
                    case FoxScriptLexer.PI:
                        // Named constants: PI gives Math.PI, and NLOG gives Math.Exp(1), which is
                        // e.
                        retval = Math.PI;
                        break;
                    case FoxScriptLexer.NLOG:
                        retval = Math.Exp(1);
                        break;
                    case FoxScriptLexer.INTEGER:
                        // int.Parse uses the current culture and throws on a literal too large for
                        // int.
                        retval = int.Parse(t.Text);
                        break;
                    case FoxScriptLexer.FLOAT:
                        // The invariant culture makes "1.5" parse the same way whatever the
                        // machine's locale is.
                        retval = double.Parse(t.Text, CultureInfo.InvariantCulture);
                        break;
                    case FoxScriptLexer.STRING:
                        // Trim('"') strips every leading and trailing quote character, so a
                        // literal whose own text starts or ends with quotes loses those too.
                        retval = t.Text.Trim('"');
                        break;
                    case FoxScriptLexer.ESC_SEQ:
                        retval = esc(t);
                        break;
                    case FoxScriptLexer.BOOLEAN:
                        // bool.Parse ignores case, so both "true" and "True" are accepted.
                        retval = bool.Parse(t.Text);
                        break;
                    case FoxScriptLexer.NULL:
                        retval = null;
                        break;
                    case FoxScriptLexer.ID:
                        retval = load(t);
                        break;
                    case FoxScriptLexer.DOT:
                        // DOT nodes go through load too, which passes them on to fieldload.
                        retval = load(t);
                        break;
                    case FoxScriptLexer.ARRAY:
                        retval = arrayaccess(t);
                        break;
                    default:
                        throw new Exception("Unsupported operation");
                }
            }
            catch (ReturnValue r)
            {
                throw r;
            }
            catch (Exception e)
            {
                // Every exec level catches, reports and rethrows. An error three nodes deep is
                // therefore reported three times, innermost first, before it leaves the tree.
                listener.Error("problem executing " + t.ToStringTree(), e);
                throw e;
            }
            
            return retval;
        }

        /// <summary>
        /// The node text still holds its backslash. Only backslash-n, which gives the platform
        /// newline, and a doubled backslash, which gives one backslash, are accepted; anything else
        /// throws.
        /// </summary>
        public object esc(FoxScriptAST t)
        {
            switch (t.Text)
            {
                case "\\n": return Environment.NewLine;
                case "\\\\": return "\\";
                default: throw new Exception("Unsupported escape sequence " + t.Text);
            }
        } // esc

        /// <summary>
        /// Expects ARRAY with child 0 as the array name node, whose own child 0 is the index
        /// expression, and an optional child 1 as a member call on the element.
        /// </summary>
        public object arrayaccess(FoxScriptAST t)
        {
            FoxScriptAST array = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST index = (FoxScriptAST)array.GetChild(0);
            string name = index.Text;
            // The array is looked up by the text of the name node before the index is evaluated.
            object target = load(array);

            if (target is SerializableArrayList)
            {
                SerializableArrayList list = (SerializableArrayList)target;
                object indexValue = exec(index);
                object element = null;

                if (indexValue is int)
                {
                    // The list indexer throws if the index is outside the list.
                    element = list[(int)indexValue];
                }
                else if (indexValue is string)
                {
                    // A string index is parsed as an int, so "2" reads element 2; text that is not
                    // a number throws FormatException.
                    element = list[int.Parse((string)indexValue)];
                }
                else
                {
                    listener.Error(name + " does not resolve to an integer", index);
                    throw new Exception("Bad array index");
                }

                // chained access on the element, e.g. a[0].ToString()
                if (t.ChildCount == 2)
                {
                    FoxScriptAST member = (FoxScriptAST)t.GetChild(1);
                    element = CallObject(element, member);
                }

                return element;
            }
            
            if (target is string)
            {
                string text = (string)target;
                // Indexing a string gives a one-character string: for "abc" and index 1 the result
                // is "b". The index must evaluate to an int, or the cast throws.
                return new string(text[(int)exec(index)], 1);
            }

            // Any other target, null included, gets a message and yields null instead of an error.
            listener.PostMessage("Accessing a null array; allowing " + t.ToString());
            return null;
        } // arrayaccess

        /// <summary>
        /// A node that is not a BLOCK is reported but its children still run. A block without
        /// children yields null; otherwise the last child's value is returned.
        /// </summary>
        public object block(FoxScriptAST t)
        {
            object retval = null;
            if (t.Type != FoxScriptLexer.BLOCK)
            {
                listener.Error("not a block: " + t.ToStringTree());
            }
            if (t.Children == null)
            {
                return null;
            }
            foreach (var child in t.Children)
            {
                FoxScriptAST c = (FoxScriptAST)child;
                retval = exec(c);
            }
            
            return retval;

        } // block


        // Function calling
        public object call(FoxScriptAST t)
        {
            // Child 0 carries the function or variable name. The ARGS, FUNC and OBJCALL children
            // are read further down.
            var func = t.GetChild(0);
            string fname = func.Text;
            object retVal = null;
            object target = null;

            // 1. Check local functions
            Symbol s = t.Scope.Resolve(fname);
            // 2. Check global functions
            if (s == null)
            {
                // The order is: the call node's own scope, then GlobalScope, and only if neither
                // knows the name, a variable in memory.
                s = GlobalScope.Resolve(fname);

                // 3. Memory space variables
                if (s == null)
                {
                    bool found;
                    // globals is read first. currentSpace is consulted only when the global value
                    // is null, and the found flag from that second lookup decides between the two
                    // errors below.
                    target = globals.Get(fname, out found);
                    if (target == null)
                    {
                        if (currentSpace != null)
                        {
                            target = currentSpace.Get(fname, out found);
                        }

                        if (found == false)
                        {
                            listener.Error("Function or variable \"" + fname + "\" not defined", t);
                            throw new Exception("No such variable");
                        }
                        else if (target == null)
                        {
                            listener.Error("Function or variable \"" + fname + "\" defined but is null", t);
                            throw new Exception("Null variable");
                        }
                    }
                }
            }

            // A name resolved to a VariableSymbol means the call is made on the object held in
            // that variable. The object is fetched from whichever space getSpaceWithSymbol finds,
            // and a missing or null value throws.
            if (s is VariableSymbol)
            {
                string id = s.Name;
                bool found = false;

                MemorySpace m = getSpaceWithSymbol(id, out found);
                if (found)
                {
                    if (m != null)
                    {
                        target = m.Get(id, out found);
                        if (!found)
                        {
                            throw new Exception("Cannot call function " + fname + " on variable " + id + " because variable " + id + " isn't defined");
                        }
                        else if (target == null)
                        {
                            throw new Exception("Cannot call function " + fname + " on object " + id + " because object " + id + " is null");
                        }
                    }
                    else
                    {
                        // Should never happen
                        throw new Exception("System error: variable " + id + " exists but has no associated memory space");
                    }
                }
                else
                {
                    throw new Exception("Cannot call function " + fname + " on variable " + id + " because variable " + id + " cannot be found");
                }
            }

            if (s is FunctionSymbol)
            {
                FunctionSymbol fs = (FunctionSymbol)s;
                // Script functions take their arguments from the call's ARGS child, so no extra
                // parameter is passed.
                retVal = CallFunction(fs, t, null);
            } 
            else if (target is MemorySpace)
            {
                // It might be a method on a subset of memory
                string methodName = "";
                // A method call on a class instance names the method in the first FUNC child.
                foreach (var child in t.Children)
                {
                    Antlr.Runtime.Tree.BaseTree kid = (Antlr.Runtime.Tree.BaseTree)child;
                    if (kid.Type == FoxScriptLexer.FUNC)
                    {
                        methodName = kid.GetChild(0).Text;
                        break;
                    }
                }

                // target is assumed to be a ClassInstance. ToDictionary is built in, but only when
                // the class does not declare a member by that name.
                FunctionSymbol fs = (target as ClassInstance).def.ResolveMember(methodName) as FunctionSymbol;
                if (fs == null && methodName=="ToDictionary")
                {
                    return (target as ClassInstance).ToDictionary();
                }
                
                MemorySpace original = currentSpace;
                currentSpace = (MemorySpace)target; 

                try
                {
                    // Inside CallFunction, the instance is the saved caller space, so it is pushed
                    // under the method frame. getSpaceWithSymbol then finds the instance's fields
                    // while the method runs. The method frame is popped inside CallFunction, and
                    // the finally below pops the instance if it is on top.
                    retVal = CallFunction(fs, t, null);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // a call that failed its argument check pushed nothing
                    if (stack.Count > 0 && stack.Peek() == target)
                        stack.Pop();
                    // Restoring currentSpace in finally means a failing method still leaves later
                    // assignments landing where they did before the call.
                    currentSpace = original;
                }
                // For functions, we don't have to go through CallObject 
                // (we have the argument list already), so we're done after the call
            }
            else
            {
                // Anything else, such as a string, number or host object, goes to CallObject with
                // the FUNC and ARGS of this node.
                retVal = CallObject(target, t);

                // "h.GetValueList("Resistance").Length"
                // Resolved h.GetValueList
                // Now we need to call .Length on the result
                ArrayList objectCalls = new ArrayList();
                // Calls can chain. In h.GetValueList("Resistance").Length, CallObject first runs
                // GetValueList on h; each OBJCALL child is then applied in order to the previous
                // result, here giving the array's Length.
                foreach (var child in t.Children) 
                {
                    Antlr.Runtime.Tree.BaseTree c = (Antlr.Runtime.Tree.BaseTree)child;
                    if (c.Type == FoxScriptLexer.OBJCALL)
                    {
                        objectCalls.Add(c);
                    }
                }

                foreach (Antlr.Runtime.Tree.BaseTree c in objectCalls)
                {
                    retVal = CallObject(retVal, c as FoxScriptAST);
                }
            }

            return retVal;
        } // call


        /// <summary>
        /// Binds arguments into a new frame, runs the function body, and turns a thrown ReturnValue
        /// into the result. parameter is non-null only for callbacks; it is then bound to every
        /// formal argument in place of the ARGS expressions.
        /// </summary>
        private object CallFunction(FunctionSymbol fs, FoxScriptAST t, object parameter)
        {
            object retVal = null;
            int argCount = 0;

            // A new FunctionSpace on every call, so recursive calls each get their own locals.
            FunctionSpace space = new FunctionSpace(fs);
            MemorySpace savedSpace = currentSpace;
            currentSpace = space;

            FoxScriptAST args = null;
            // t is null for callbacks, which then depend on parameter alone.
            if (t != null)
            {
                foreach (var child in t.Children)
                {
                    if (child.Type == FoxScriptLexer.ARGS)
                    {
                        args = (FoxScriptAST)child;
                        break;
                    }
                }
            }

            if (args != null)
            {
                argCount = args.ChildCount;
            }
            else if (parameter != null)
            {
                argCount = 1;
            }
            else
            {
                // Reached when there is no ARGS child and no parameter. Every script call that
                // gets here must carry an ARGS child, even an empty one.
                throw new Exception("Internal error in CallFunction");
            }

            if (fs.FormalArgs.Count != argCount)
            {
                // On a count mismatch the error is reported and null is returned with no frame
                // pushed. For example, f(a, b) called with one argument yields null and its body
                // never runs.
                listener.Error("function " + fs.Name + " argument list mismatch");
                currentSpace = savedSpace;
                return null;
            }

            // Assume this memory space for now
            // This will set a bunch of values in the local frame/stack
            // to be passed into the function as a parameter
            int argIndex = 0;
            // Formal i takes the value of ARGS child i. The arguments are evaluated before the new
            // frame is pushed, so names inside them resolve against the caller's stack and
            // globals, not the new parameters.
            foreach (var arg in fs.FormalArgs.Values)
            {
                VariableSymbol formalArg = (VariableSymbol)arg;

                if (parameter == null)
                {
                    FoxScriptAST argAST = (FoxScriptAST)args.GetChild(argIndex);
                    object value = null;
                    if (argAST != null)
                    {
                        value = exec(argAST);
                    }
                    space.AddParameter(formalArg.Name, value);
                }
                else
                {
                    space.AddParameter(formalArg.Name, parameter);
                }
                argIndex++;
            }

            // The caller's space goes onto the stack unless the top already has the same Name,
            // which avoids stacking the same frame twice in nested calls. For a top-level call
            // with an empty stack, globals is pushed and then the frame, giving [frame, globals].
            if (stack.Count > 0)
            {
                if (stack.Peek().Name != savedSpace.Name)
                {
                    stack.Push(savedSpace);
                }
            }
            else
            {
                stack.Push(savedSpace);
            }

            // The frame is pushed only after all arguments are bound, so it is the top entry while
            // the body runs.
            stack.Push(space);
            
            try
            {
                // execute function block
                exec(fs.BlockAST);
            }
            catch (ReturnValue r)
            {
                // A body that ends without a `return` leaves retVal null.
                retVal = r.value;
            }
            catch (Exception e)
            {
                // With a catch block, it runs while this frame is still on the stack. The listener
                // is then cleared, wiping the messages the failure produced, and the call returns
                // null.
                if (fs.CatchAST != null)
                {
                    try
                    {
                        exec(fs.CatchAST);
                        listener.Clear();
                    }
                    catch (Exception e2)
                    {
                        // If the catch block fails too, both messages are joined into one new
                        // exception.
                        throw new Exception("Try Block Failed: " + e2.Message + " Original error: " + e.Message);
                    }
                }
                else
                {
                    throw e;
                }
            }
            finally
            {
                // Only the function frame is popped. A caller space pushed above stays on the
                // stack, so later lookups still start from it.
                stack.Pop();
                currentSpace = savedSpace;
            }
            
            return retVal;
        } // CallFunction


        // We can use CallObject to call any type that's not an Interpreter "variable"
        // It uses heavy-handed reflection
        private object CallObject(object theObject, FoxScriptAST t)
        {
            object retVal = null;
            string func = null;
            FoxScriptAST args = null;

            // The loop stops at the first FUNC child, so an ARGS child is picked up only if it
            // comes before FUNC among the children.
            foreach (var child in t.Children)
            {
                Antlr.Runtime.Tree.BaseTree c = (Antlr.Runtime.Tree.BaseTree)child;
                if (c.Type == FoxScriptLexer.FUNC)
                {
                    func = c.GetChild(0).Text;
                    break;
                }
                else if (c.Type == FoxScriptLexer.ARGS)
                {
                    args = (FoxScriptAST)c;
                }
            }

            if (func == null || func == "")
            {
                throw new Exception("CALL could not find proper FUNC child node");
            }

            // GetType names the script types. For a type not listed here, the call falls through
            // to the checks below: strings then throw "not recognized", and other objects reach
            // object.GetType through reflection. A null object throws at theObject.GetType().
            if (func == "GetType")
            {
                Type type = theObject.GetType();
                if (type == typeof(int))
                {
                    return "Integer";
                }
                else if (type == typeof(string))
                {
                    return "String";
                }
                else if (type == typeof(bool))
                {
                    return "Boolean";
                }
                else if (type == typeof(double))
                {
                    return "Double";
                }
                else if (type == typeof(Complex))
                {
                    return "Complex";
                }
                else if (type == typeof(SerializableArrayList))
                {
                    return "Array";
                }
                else if (type == typeof(SerializableDictionary))
                {
                    return "Dictionary";
                }
            }

            // String methods. The first four treat the text as a complex pair: "(3,4)" has its
            // parentheses and spaces trimmed and is split at the comma into r=3 and i=4.
            if (theObject is string)
            {
                switch (func)
                {
                    case "Real":
                    case "R":
                    case "r":
                        {
                            // Both parts are parsed even though Real only returns r, so an
                            // unparsable imaginary part makes Real throw too.
                            string[] vals = ((string)theObject).Trim(new char[] { ')', '(', ' ' }).Split(new char[] { ',' });
                            double r = double.Parse(vals[0], CultureInfo.InvariantCulture);
                            double i = double.Parse(vals[1], CultureInfo.InvariantCulture);
                            retVal = r;
                            break;
                        }
                    case "Imaginary":
                    case "Imag":
                    case "I":
                    case "i":
                        {
                            string[] vals = ((string)theObject).Trim(new char[] { ')', '(', ' ' }).Split(new char[] { ',' });
                            double r = double.Parse(vals[0], CultureInfo.InvariantCulture);
                            double i = double.Parse(vals[1], CultureInfo.InvariantCulture);
                            retVal = i;
                            break;
                        }
                    case "Magnitude":
                    case "Mag":
                        {
                            string[] vals = ((string)theObject).Trim(new char[] { ')', '(', ' ' }).Split(new char[] { ',' });
                            double r = double.Parse(vals[0], CultureInfo.InvariantCulture);
                            double i = double.Parse(vals[1], CultureInfo.InvariantCulture);
                            // The magnitude sqrt(r² + i²): for "(3,4)" it is 5.
                            retVal = Math.Sqrt(Math.Pow(r, 2) + Math.Pow(i, 2));
                            break;
                        }
                    case "Phase":
                    case "P":
                        {
                            string[] vals = ((string)theObject).Trim(new char[] { ')', '(', ' ' }).Split(new char[] { ',' });
                            double r = double.Parse(vals[0], CultureInfo.InvariantCulture);
                            double i = double.Parse(vals[1], CultureInfo.InvariantCulture);
                            // The angle in radians from Atan2(i, r): for "(3,4)" about 0.927, and
                            // for "(-1,0)" it is π.
                            retVal = Math.Atan2(i, r);
                            break;
                        }
                    case "Split":
                        {
                            // Split with no separators splits on whitespace and keeps empty
                            // entries, so "a b  c" gives four items, "a", "b", "" and "c".
                            string[] substrings = ((string)theObject).Split();
                            retVal = new SerializableArrayList();
                            foreach (var s in substrings)
                            {
                                (retVal as SerializableArrayList).Add(s);
                            }
                            break;
                        }
                    case "Length":
                        retVal = ((string)theObject).Length;
                        break;
                    case "Replace":
                        {
                            // Replace has two operands
                            // eg: "name what me".Replace("me", "you") gives "nayou what you"
                            string oldstr = (string)exec((FoxScriptAST)args.GetChild(0));
                            // Both arguments must evaluate to strings, or the casts throw.
                            string newstr = (string)exec((FoxScriptAST)args.GetChild(1));

                            string origstr = (string)theObject;
                            retVal = origstr.Replace(oldstr, newstr);

                            break;
                        }
                    case "TrimEnd":
                        {
                            // TrimEnd removes the right number of characters
                            // First operand: the number of characters to cut off the end
                            int trimIndex = (int)exec((FoxScriptAST)args.GetChild(0));
                            
                            string origstr = (string)theObject;
                            // Cuts a count of characters off the end: "hello".TrimEnd(2) gives
                            // "hel". A count larger than the length makes Substring throw.
                            retVal = origstr.Substring(0, origstr.Length - trimIndex);
                            break;
                        }
                    case "TrimBegin":
                        {
                            int trimStart = (int)exec((FoxScriptAST)args.GetChild(0));
                            
                            string origstr = (string)theObject;
                            // Drops characters from the start: "hello".TrimBegin(2) gives "llo".
                            retVal = origstr.Substring(trimStart);
                            break;
                        }
                    case "Substring":
                        {
                            // Substring takes the first operand as 
                            // the index from which to start
                            // the second operand as the length
                            int start = (int)exec((FoxScriptAST)args.GetChild(0));
                            int length = (int)exec((FoxScriptAST)args.GetChild(1));
                            // Start index and length, as String.Substring: "hello".Substring(1, 3)
                            // gives "ell".
                            retVal = (theObject as string).Substring(start, length);
                            break;
                        }
                    case "Contains":
                        {
                            // Form: string.contains(substring)
                            // returns: boolean

                            string fullstr = (string)theObject;
                            string substr = (string)exec((FoxScriptAST)args.GetChild(0));
                            retVal = fullstr.Contains(substr);
                            break;
                        }
                    case "ToLower":
                        {
                            // Form: string.ToLower()
                            // returns: string

                            string fullstr = (string)theObject;
                            // ToLower and ToUpper use the current culture's casing rules.
                            retVal = fullstr.ToLower();
                            break;
                        }
                    case "ToUpper":
                        {
                            // Form: string.ToUpper()
                            // returns: string

                            string fullstr = (string)theObject;
                            retVal = fullstr.ToUpper();
                            break;
                        }
                    case "Insert":
                        {
                            // Form: string.Insert([int] position, [string] substring)
                            // returns: string

                            string orig = (string)theObject;
                            int pos = (int)exec((FoxScriptAST)args.GetChild(0));
                            string sub = (string)exec((FoxScriptAST)args.GetChild(1));
                            // Inserts at a character position: "abc".Insert(1, "X") gives "aXbc".
                            retVal = orig.Insert(pos, sub);
                            break;
                        }
                    case "ToDouble": // conversions for strings
                        {
                            string text = (string)theObject;
                            // The invariant culture, so the decimal separator is always '.'.
                            retVal = double.Parse(text, CultureInfo.InvariantCulture);
                            break;
                        }
                    case "ToInt":
                        {
                            string text = (string)theObject;
                            if (text.Contains('.'))
                            {
                                // Text with a '.' is parsed as float and truncated toward zero:
                                // "3.9" gives 3 and "-2.5" gives -2.
                                retVal = (int)float.Parse(text, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                // Text without a '.' is parsed as an int with an optional leading
                                // sign.
                                retVal = int.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
                            }
                            break;
                        }
                    case "IsEmpty":
                        {
                            string text = (string)theObject;
                            // theObject is a string here, so only "" gives true.
                            if (text == null || text == "")
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                            break;
                        }
                    default:
                        throw new Exception("Operation " + func + " not recognized for strings");
                }
            }
            else if (theObject is double)
            {
                switch (func)
                {
                    case "Round":
                        {
                            double toBeRounded = (double)theObject;

                            if (args != null)
                            {
                                FoxScriptAST arg1 = (FoxScriptAST)args.GetChild(0);

                                object precision = null;
                                if (arg1 != null)
                                {
                                    precision = exec(arg1);
                                    int digits = (int)precision;
                                    // Round with an argument takes the number of decimal places,
                                    // which must evaluate to an int.
                                    retVal = Math.Round(toBeRounded, digits);
                                }
                                else
                                {
                                    throw new Exception("Bad argument to Round()");
                                }
                            }
                            else
                            {
                                // Math.Round with no digits rounds halves to even: 2.5 gives 2 and
                                // 3.5 gives 4.
                                retVal = Math.Round(toBeRounded);
                            }

                            break;
                        }
                    case "ToString":
                        {
                            // Note that formatting is important here, for repeatability in things like 
                            // serializing to JSON
                            double theDouble = (double)theObject;
                            CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                            // "G" with en-US always writes '.' with no group separators, so 1234.5
                            // becomes "1234.5" on any machine.
                            retVal = theDouble.ToString("G", culture);
                            break;
                        }
                    case "ToInt":
                        {
                            // Convert.ToInt32 rounds to the nearest even integer, while string
                            // ToInt truncates: 2.5 gives 2 and 3.7 gives 4.
                            retVal = Convert.ToInt32((double)theObject);
                            break;
                        }
                    default:
                        throw new Exception("Unknown operation " + func);
                }
            }
            else if (theObject is int)
            {                
                switch (func)
                {
                    case "ToString":
                        {
                            int theInt = (int)theObject;
                            // Uses the current culture.
                            retVal = theInt.ToString();
                            break;
                        }
                    case "ToDouble":
                        {
                            retVal = Convert.ToDouble((int)theObject);
                            break;
                        }
                    default:
                        throw new Exception("Unknown operation " + func);
                }

            }
            else if (theObject is bool)
            {
                
                bool b = (bool)theObject;
                switch (func)
                {
                    case "ToString":
                        {
                            // Gives "True" or "False".
                            retVal = b.ToString();
                            break;
                        }
                    default:
                        throw new Exception("Unknown operation " + func);
                }
            }
            else
            {
                // Any other object goes through reflection. A method of the given name is looked
                // up first, then a property with exactly that name. An overloaded method name
                // makes GetMethod throw, and the catch below reports that.
                try
                {
                    Type objectType = theObject.GetType();
                    
                    // Try to see if it's a method
                    MethodInfo minfo = objectType.GetMethod(func);

                    // Try to see if it's a property
                    PropertyInfo[] pinfo = theObject.GetType().GetProperties();
                    PropertyInfo found = null;

                    if (minfo == null)
                    {
                        foreach (PropertyInfo p in pinfo)
                        {
                            if (p.Name == func)
                            {
                                found = p;
                                break;
                            }
                        }

                        if (found == null)
                        {
                            listener.Error("No such function '" + func + "'", t);
                            throw new Exception("Cannot call function");
                        }
                    }                    

                    object[] values = null;
                    int valcount = 0;
                    // Arguments are evaluated in order before the member is used. With no
                    // arguments, values stays null.
                    if (args != null && args.Children != null && args.Children.Count > 0)
                    {
                        values = new object[args.Children.Count];
                        foreach (var child in args.Children)
                        {
                            FoxScriptAST arg = (FoxScriptAST)child;
                            values[valcount] = exec(arg);
                            valcount++;
                        }
                    }

                    if (found != null)
                    {
                        // only the first value is used for a property
                        if (found.CanWrite && valcount > 0)
                        {
                            found.SetValue(theObject, values[0], null);
                        }
                        else if (found.CanRead)
                        {
                            if (valcount == 0)
                            {
                                retVal = found.GetValue(theObject, null);
                            }
                            else
                            {
                                listener.Error("Property value " + found.Name + " doesn't take parameters", t);
                                throw new Exception("Trying to set values on a read property.");
                            }
                        }
                        else
                        {
                            listener.Error("Property value " + found.Name + " requires parameters.", t);
                            throw new Exception("Can't access property");
                        }
                        
                    }
                    else
                    {
                        // Invoke with a null values array suits a method that takes no parameters.
                        retVal = minfo.Invoke(theObject, values);
                    }
                }
                catch (Exception e)
                {
                    // Maps reflection failures to short exceptions, with the detail going to the
                    // listener. Anything unmatched is reported with its inner message and rethrown
                    // as it is.
                    if (e is System.InvalidOperationException)
                    {
                        listener.Error("No such method " + func, t);
                        throw new Exception("No such method");
                    }

                    // From obj.Invoke
                    if (e is ArgumentException)
                    {
                        listener.Error("Bad method argument(s) " + func, t);
                        throw new Exception("Bad argument");
                    }
                    
                    // From obj.Invoke
                    if (e is System.Reflection.TargetParameterCountException)
                    {
                        listener.Error("Incorrect number of parameters " + func, t);
                        throw new Exception("Incorrect number of parameters");
                    }

                    // From minfo.Invoke
                    if (e is System.MethodAccessException)
                    {
                        listener.Error("Can't call private/protected method " + func, t);
                        throw new Exception("Bad access");
                    }
                    
                    // The invoked method itself threw; its inner message is joined to the outer
                    // one.
                    if (e is System.Reflection.TargetInvocationException)
                    {
                        listener.Error("Bad function call: " + func, t);
                        throw new Exception(e.Message + e.InnerException.Message);
                    }

                    listener.Error("Bad method call (on) " + func + ". Error: " + e.Message + ". " + e.InnerException?.Message, t);
                    throw e;
                }
            }
            
            return retVal;
        } // CallObject

        /// <summary>
        /// The expression is evaluated before the throw. The value sits in the shared object only
        /// until the nearest CallFunction catch reads it.
        /// </summary>
        public void ret(FoxScriptAST t)
        {
            SharedReturnValue.value = exec((FoxScriptAST)t.GetChild(0));
            throw SharedReturnValue;
        } // ret

        /// <summary>
        /// With one child, the expression's value is converted with ToString and sent to the
        /// listener. With a second child, that child's text picks a dump mode, and any other text
        /// prints nothing.
        /// </summary>
        public void print(FoxScriptAST t)
        {
            FoxScriptAST expr = (FoxScriptAST)t.GetChild(0);
            if (t.Children.Count == 1)
            {
                listener.Informational(exec(expr).ToString());
            }
            else
            {
                // There was a formatting token (e.g. 'ast')
                FoxScriptAST s = (FoxScriptAST)t.GetChild(1);

                // if 'ast' we will dump out the ast tree of the following expression
                switch (s.Text)
                {
                    case "ast":
                        {
                            // Takes the raw text of the expression node, strips quotes and appends
                            // a newline. GetAST then parses that text again, so `print "x = 1"
                            // ast` shows the tree for x = 1.
                            string strInput = expr.Text.Trim();
                            strInput = strInput.Trim(new char[] { '"' });
                            strInput += Environment.NewLine;

                            FoxScriptAST ast = GetAST(strInput);
                            if (ast != null)
                            {
                                listener.Informational(ast.ToStringTree());
                            }
                            else
                            {
                                listener.Error("print [ast]: error");
                            }
                            break;
                        }
                    case "appast":
                        {
                            if (appRoot != null)
                            {
                                // Shows the tree kept from the last run that initialized globals.
                                listener.Informational(appRoot.ToStringTree());
                            }
                            else
                            {
                                listener.Error("print [appast]: Null root");
                            }
                            break;
                        }
                }

            }
        } // print

        /// <summary>
        /// The value is evaluated before the target is located. DOT targets go to fieldassign and
        /// ARRAY targets to arrayassign.
        /// </summary>
        public void assign(FoxScriptAST t)
        {
            // find the memory space in which this id occurs
            FoxScriptAST id = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST expr = (FoxScriptAST)t.GetChild(1);
            object value = exec(expr);

            if (id.Type == FoxScriptLexer.DOT)
            {
                fieldassign(id, value);
            }
            else if (id.Type == FoxScriptLexer.ARRAY)
            {
                arrayassign(id, value);
            }
            else
            {
                bool found = false;
                // An existing variable found anywhere getSpaceWithSymbol looks is updated where it
                // lives.
                MemorySpace space = getSpaceWithSymbol(id.Text, out found);
                
                // If we didn't find the variable assume it's 
                // global and we declare it here
                if (space == null)
                    space = currentSpace;

                // A new name goes into currentSpace: globals at the top level, but the function's
                // own frame inside a call, so new names in a function stay local.
                space.Put(id.Text, value);
            }
        }

        /// <summary>
        /// The owner must load as a ClassInstance, and the field must be declared in its class, or
        /// the assignment throws.
        /// </summary>
        public void fieldassign(FoxScriptAST lhs, object value)
        {
            FoxScriptAST owner = (FoxScriptAST)lhs.GetChild(0);
            FoxScriptAST field = (FoxScriptAST)lhs.GetChild(1);
            string name = field.Text;

            object target = load(owner);           
            if (!(target is ClassInstance))
            {
                throw new Exception(lhs.Text + " is not a struct for assignment + " + field.Text);
            }

            ClassInstance classInstance = (ClassInstance)target;
            Symbol member = classInstance.def.ResolveMember(name);
            if (member == null)
            {
                throw new Exception("can't assign; "
                                            + classInstance.Name
                                            + " has no "
                                            + name
                                            + " field");
            }

            classInstance.Put(name, value);
        }

        public void arrayassign(FoxScriptAST lhs, object value)
        {
            FoxScriptAST arraydescriptor = (FoxScriptAST)lhs.GetChild(0);
            int index;
            // The index is evaluated first and must be an int; unlike arrayaccess, a numeric
            // string is rejected here.
            object indexValue = exec((FoxScriptAST)arraydescriptor.GetChild(0));
            if (!(indexValue is int))
            {
                string s = arraydescriptor.GetChild(0).ToString();
                throw new Exception(s + " does not resolve to an integer");
            }

            index = (int)indexValue;
            object target = load(arraydescriptor);
            // The name must hold a SerializableArrayList; an array made with new starts empty.
            if (target == null || !(target is SerializableArrayList))
            {
                throw new Exception((target ?? "null") + " is not an array");
            }

            SerializableArrayList list = (SerializableArrayList)target;
            if (index > list.Count())
            {
                string s = arraydescriptor.GetChild(0).ToString();
                throw new Exception(s + " is out of range for array ");
            }

            list[index] = value;
        }

        /// <summary>
        /// The condition must evaluate to a bool each time, or the cast throws; an int such as 1 is
        /// not accepted. The body runs in the current space, with no new scope.
        /// </summary>
        public void whileloop(FoxScriptAST t)
        {
            FoxScriptAST expr = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST body = (FoxScriptAST)t.GetChild(1);
            bool val = (bool)exec(expr);
            while (val)
            {
                exec(body);
                val = (bool)exec(expr);
            }
        }

        /// <summary>
        /// Runs init once, then the condition, body and update in turn. For i from 0 while i &lt;
        /// 3, the body runs for 0, 1 and 2, and the condition is evaluated four times.
        /// </summary>
        public void forloop(FoxScriptAST t)
        {
            FoxScriptAST init = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST cond = (FoxScriptAST)t.GetChild(1);
            FoxScriptAST update = (FoxScriptAST)t.GetChild(2);
            FoxScriptAST body = (FoxScriptAST)t.GetChild(3);

            exec(init);
            bool val = (bool)exec(cond);
            while (val)
            {
                exec(body);
                exec(update);
                val = (bool)exec(cond);
            }
        }

        /// <summary>
        /// A third child is the else branch. The condition must be a bool, as in the loops.
        /// </summary>
        public void ifstat(FoxScriptAST t)
        {
            FoxScriptAST expr = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST thenS = (FoxScriptAST)t.GetChild(1);
            FoxScriptAST elseS = null;
            if (t.Children.Count == 3)
            {
                elseS = (FoxScriptAST)t.GetChild(2);
            }
            bool val = (bool)exec(expr);
            if (val)
            {
                exec(thenS);
            }
            else
            {
                if (elseS != null)
                {
                    exec(elseS);
                }
            }
        }

        /// <summary>
        /// Each case node is itself evaluated as the value to match, and its first child is the
        /// body. Every matching case runs, with no break. Equals also compares types, so a switch
        /// value of 1 does not match a case of 1.0.
        /// </summary>
        public void switchstat(FoxScriptAST t)
        {
            object switchValue = exec((FoxScriptAST)t.GetChild(0));
            IEnumerable<ITree> cases = t.Children.Skip(1);
            foreach (var caseNode in cases)
            {
                if (switchValue.Equals(exec((FoxScriptAST)caseNode)))
                {
                    exec((FoxScriptAST)caseNode.GetChild(0));
                }
            }
        }

        /// <summary>
        /// Strings compare by value, and int with double compares as doubles, so 1 == 1.0 is true.
        /// Everything else falls to reference equality on object: two nulls are equal, while "1" ==
        /// 1 and a boxed bool against an int are not.
        /// </summary>
        public bool eq(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));

            if (lhs is string && rhs is string)
            {
                string left = (string)lhs;
                string right = (string)rhs;
                return left == right;
            } 
            if (lhs is bool && rhs is bool)
            {
                bool left = (bool)lhs;
                bool right = (bool)rhs;
                return left == right;
            }
            else if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left == right;
            }
            else if ((lhs is double || lhs is int) && (rhs is double || rhs is int))
            {
                double left = Convert.ToDouble(lhs);
                double right = Convert.ToDouble(rhs);
                return left == right;
            }
            else if (lhs is Complex && rhs is Complex)
            {
                Complex left = (Complex)lhs;
                Complex right = (Complex)rhs;
                return left == right;
            }
            else
            {
                return lhs == rhs;
            }

        }

        /// <summary>
        /// The exact negation of eq, using the same type checks in the same order.
        /// </summary>
        public bool neq(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));

            
            if (lhs is string && rhs is string)
            {
                string left = (string)lhs;
                string right = (string)rhs;
                return left != right;
            }
            if (lhs is bool && rhs is bool)
            {
                bool left = (bool)lhs;
                bool right = (bool)rhs;
                return left != right;
            }
            else if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left != right;
            }
            else if ((lhs is double || lhs is int) && (rhs is double || rhs is int))
            {
                double left = Convert.ToDouble(lhs);
                double right = Convert.ToDouble(rhs);
                return left != right;
            }
            else if (lhs is Complex && rhs is Complex)
            {
                Complex left = (Complex)lhs;
                Complex right = (Complex)rhs;
                return left != right;
            }
            else
            {
                return lhs != rhs;
            }
        }

        /// <summary>
        /// The ordering comparisons need both sides to be int or both double; 1 &lt;= 2.0 throws
        /// instead of converting.
        /// </summary>
        public bool lteq(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));
            if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left <= right;
            }
            if (lhs is double && rhs is double)
            {
                double left = (double)lhs;
                double right = (double)rhs;
                return left <= right;
            }
            throw new Exception("Operands must both be doubles or integers");
        }

        public bool lt(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));
            if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left < right;
            }
            if (lhs is double && rhs is double)
            {
                double left = (double)lhs;
                double right = (double)rhs;
                return left < right;
            }
            throw new Exception("Operands must both be doubles or integers");
        }

        public bool gt(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));
            if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left > right;
            }
            if (lhs is double && rhs is double)
            {
                double left = (double)lhs;
                double right = (double)rhs;
                return left > right;
            }
            throw new Exception("Operands must both be doubles or integers");
        }

        public bool gteq(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));
            if (lhs is int && rhs is int)
            {
                int left = (int)lhs;
                int right = (int)rhs;
                return left >= right;
            }
            if (lhs is double && rhs is double)
            {
                double left = (double)lhs;
                double right = (double)rhs;
                return left >= right;
            }
            throw new Exception("Operands must both be doubles or integers");
        }

        /// <summary>
        /// Type rules in order. Two strings with ADD concatenate. One or more strings are parsed as
        /// numbers, so "2" + 3 gives 5.0 and "abc" + 1 throws FormatException. Then double wins
        /// over int, then int with int, then Complex. Any combination left over, such as bool +
        /// bool, yields 0.
        /// </summary>
        public object op(FoxScriptAST t)
        {
            object lhs = exec((FoxScriptAST)t.GetChild(0));
            object rhs = exec((FoxScriptAST)t.GetChild(1));
            if (lhs is string && rhs is string && t.Type == FoxScriptLexer.ADD)
            {
                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return (lhs.ToString() + rhs.ToString());
                    case FoxScriptLexer.SUB:
                    case FoxScriptLexer.MUL:
                    case FoxScriptLexer.DIV:
                        throw new Exception("Strings can't be subtracted, multiplied or divided");
                }
            }
            if (lhs is string || rhs is string) // convert strings to doubles
            {
                double dblLhs;
                if (lhs is string)
                {
                    dblLhs = double.Parse(lhs as string, CultureInfo.InvariantCulture);
                }
                else
                {
                    dblLhs = Convert.ToDouble(lhs);
                }
                double dblRhs;
                if (rhs is string)
                {
                    dblRhs = double.Parse(rhs as string, CultureInfo.InvariantCulture);
                }
                else
                {
                    dblRhs = Convert.ToDouble(rhs);
                }

                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return dblLhs + dblRhs;
                    case FoxScriptLexer.SUB: return dblLhs - dblRhs;
                    case FoxScriptLexer.MUL: return dblLhs * dblRhs;
                    case FoxScriptLexer.DIV: return dblLhs / dblRhs;
                    case FoxScriptLexer.POW: return Math.Pow(dblLhs, dblRhs);
                }
            }

            // Automatic type converion from Int to double
            if ((lhs is double || rhs is double) && !(lhs is Complex || rhs is Complex))
            {
                // Any double promotes both sides: 1 + 2.5 gives 3.5.
                double dblLhs = Convert.ToDouble(lhs); // could be int or double
                double dblRhs = Convert.ToDouble(rhs); // could be int or double
                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return dblLhs + dblRhs;
                    case FoxScriptLexer.SUB: return dblLhs - dblRhs;
                    case FoxScriptLexer.MUL: return dblLhs * dblRhs;
                    case FoxScriptLexer.DIV: return dblLhs / dblRhs;
                    case FoxScriptLexer.POW: return Math.Pow(dblLhs, dblRhs);
                }
            }
            if ((lhs is int || rhs is int) && !(lhs is Complex || rhs is Complex))
            {
                // Both sides are cast to int, so an int paired with a value of any other type,
                // such as a bool, throws InvalidCastException here.
                int intLhs = (int)lhs;
                int intRhs = (int)rhs;
                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return intLhs + intRhs;
                    case FoxScriptLexer.SUB: return intLhs - intRhs;
                    case FoxScriptLexer.MUL: return intLhs * intRhs;
                    // Integer division truncates, so 7 / 2 gives 3, while POW always returns a
                    // double: 2 ^ 3 gives 8.0.
                    case FoxScriptLexer.DIV: return intLhs / intRhs;
                    case FoxScriptLexer.POW: return Math.Pow(intLhs, intRhs);
                }
            }

            if (lhs is Complex && rhs is Complex)
            {
                Complex cLhs = (Complex)lhs;
                Complex cRhs = (Complex)rhs;
                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return cLhs + cRhs;
                    case FoxScriptLexer.SUB: return cLhs - cRhs;
                    case FoxScriptLexer.MUL: return cLhs * cRhs;
                    case FoxScriptLexer.DIV: return cLhs / cRhs;
                    case FoxScriptLexer.POW: throw new Exception("Can't raise a complex to a complex power");
                }
            }

            if (lhs is Complex || rhs is Complex)
            {
                Complex c;
                double dbl;

                if (lhs is Complex)
                {
                    c = (Complex)lhs;
                    dbl = Convert.ToDouble(rhs);
                }
                else if (rhs is Complex)
                {
                    c = (Complex)rhs;
                    dbl = Convert.ToDouble(lhs);
                }
                else
                {
                    throw new Exception("Internal error");
                }

                switch (t.Type)
                {
                    case FoxScriptLexer.ADD: return c + dbl;
                    // Operand order matters only for SUB and DIV. 5 - c gives dbl - c, and c - 5
                    // gives c - dbl.
                    case FoxScriptLexer.SUB: return lhs is Complex ? c - dbl : dbl - c;
                    case FoxScriptLexer.MUL: return c * dbl;
                    case FoxScriptLexer.DIV: return lhs is Complex ? c / dbl : dbl / c;
                    case FoxScriptLexer.POW: throw new Exception("Can't raise a complex to a power");
                }
            }

            return 0;
        } // op

        public object add(FoxScriptAST t)
        {
            return op(t);
        } // add

        /// <summary>
        /// A DOT goes to fieldload. Any other name is read from the space getSpaceWithSymbol finds,
        /// and a name stored with null yields null instead of an error.
        /// </summary>
        public object load(FoxScriptAST t)
        {
            // Lookup struct or sub-assembly
            if (t.Type == FoxScriptLexer.DOT)
            {
                return fieldload(t);
            }

            bool found = false;
            MemorySpace space = getSpaceWithSymbol(t.Text, out found);
            if (found && space != null)
            {                
                return space.Get(t.Text, out found);
            }
            else if (found && space == null)
            {
                listener.Error("System error, no memory space for " + t.Text, t);
                throw new Exception("System error, no memory space for " + t.Text);
            }
            else
            {
                listener.Error("Variable not defined " + t.Text, t);
                throw new Exception("Variable not defined " + t.Text);
            }
        }

        public object fieldload(FoxScriptAST t)
        {
            FoxScriptAST lhs = (FoxScriptAST)t.GetChild(0);
            FoxScriptAST rhs = (FoxScriptAST)t.GetChild(1);

            string name = rhs.Text;
            // The owner must load as a ClassInstance, or the cast throws.
            ClassInstance target = (ClassInstance)load(lhs);

            Symbol member = target.def.ResolveMember(name);
            if (member == null)
            {
                // An undeclared member is reported and yields null instead of throwing.
                listener.Error(target.Name + " has no " + name + " field", rhs);
                return null;
            }

            bool found;
            object value = target.Get(name, out found);
            if (!found)
            {
                listener.Error(target.Name + " has no " + name + " field", rhs);
            }

            // Visibility is checked only after the value has been fetched, so a private field
            // throws even when it is set.
            if (member.Visibility == Visibility.PRIVATE)
            {
                throw new Exception("Cannot access private " + name + " field");
            }

            return value;
        }

        #region Memory Space Helpers


        /// <summary>
        /// The search order is: the top of the stack, then each ClassInstance on the stack from the
        /// top down, then globals. Function frames below the top are never searched. If f sets x
        /// and then calls g, code in g sees only a global x.
        /// </summary>
        private MemorySpace getSpaceWithSymbol(string id, out bool variableExists)
        {
            variableExists = false;
            if (stack.Count > 0)
            {
                MemorySpace top = stack.Peek();
                top.Get(id, out variableExists);

                if (variableExists)
                {
                    return top;
                }
                else
                {
                    // Stack<T>.ToArray lists entries in pop order, so index 0 is the top of the
                    // stack.
                    MemorySpace[] spaces = stack.ToArray();

                    // iterate over the heirarchy of nested class instances
                    for (int count = stack.Count, i = 0; i < count; i++)
                    {
                        // The test is for the exact type, so only plain ClassInstance entries
                        // count. The first one whose class does not declare the id ends the scan.
                        if (spaces[i].GetType() == typeof(ClassInstance))
                        {
                            ClassInstance classInstance = (ClassInstance)spaces[i];
                            classInstance.Get(id, out variableExists);

                            if (classInstance.def.Resolve(id) == null)
                            {
                                break;
                            }
                            else
                            {
                                // A name declared in the class counts as existing even if it was
                                // never assigned, because the flag from Get is overridden.
                                variableExists = true;
                                return spaces[i];
                            }
                        }
                    }
                }
            }

            // globals is the last place searched, and null is returned only when it does not hold
            // the name either.
            globals.Get(id, out variableExists);
            if (variableExists)
                return globals;
            return null;
        }
        #endregion

        // Instance creation like Variables var = new Variables();
        public object instance(FoxScriptAST t)
        {
            FoxScriptAST type = (FoxScriptAST)t.GetChild(0);
            object o = null;
            ClassSymbol cs = null;
            if (type.Scope != null)
            {
                // The resolved symbol is cast to ClassSymbol, so a name that resolves to another
                // kind of symbol throws here.
                cs = (ClassSymbol)type.Scope.Resolve(type.Text);
            }

            // New struct instantiation (like old style Variables var = new Variables())
            if (cs != null && cs is ClassSymbol)
            {
                return new ClassInstance(cs);
            }

            // Built-in types
            string typename = null;
            bool firstChild = true;  // Ideally we could fix the grammar and not have to do this
            string arrayDimensions = "";
            Type systemType = null;
            if (type.Type == FoxScriptLexer.COMPLEX ||
                type.Type == FoxScriptLexer.DATETIME ||
                type.Type == FoxScriptLexer.CONTROL || type.Type == FoxScriptLexer.GUI ||
                type.Type == FoxScriptLexer.SYSTEM ||
                type.Type == FoxScriptLexer.ADD)
            {
                if (HostInterpreter != null)
                {
                    return HostInterpreter.EvalAST(type);
                }
                else
                {
                    throw new Exception("No host interpreter available for " + type.Text);
                }
            }
            if (type.Type == FoxScriptLexer.ARRAY)
            {
                return new SerializableArrayList();
            }
            if (type.Type == FoxScriptLexer.DICTIONARY)
            {
                return new SerializableDictionary();
            }
            foreach (var node in t.Children)
            {
                Antlr.Runtime.Tree.BaseTree child = (Antlr.Runtime.Tree.BaseTree)node;
                if (child.Type == FoxScriptLexer.ARRAY)
                {
                    arrayDimensions += "[";
                    foreach (var dim in child.Children)
                    {
                        Antlr.Runtime.Tree.BaseTree dimension = (Antlr.Runtime.Tree.BaseTree)dim;
                        arrayDimensions += dimension.Text;
                    }
                    arrayDimensions += "]";
                }
                else
                {
                    // Child texts are joined with dots, so the children System, Text and
                    // StringBuilder give "System.Text.StringBuilder".
                    if (!firstChild)
                    {
                        typename += ".";
                    }
                    typename += child.Text;
                    firstChild = false;
                }
            }
            
            // The lookup ignores case and returns null instead of throwing. Without an
            // assembly-qualified name, Type.GetType searches only the calling assembly and the
            // core library.
            systemType = Type.GetType(typename, false, true);
            
            if (systemType != null)
            {
                typename += arrayDimensions;
                // Activator.CreateInstance needs a public parameterless constructor on the type.
                o = Activator.CreateInstance(systemType);
            }
            else
            {
                throw new Exception("No such struct or type: " + typename);
            }
            
            return o;
        } // instance


        // Looks up the named function and calls it through
        // CallFunction (above) with the given parameter
        public string ExecuteCallbackFunction(string fname, SerializableArrayList param)
        {
            // Returns "" on success and an error text when the name is unknown; the callback's own
            // return value is dropped.
            string retVal = "";

            // The cast throws if the name resolves to a symbol that is not a function.
            FunctionSymbol callback = (FunctionSymbol) GlobalScope.Resolve(fname);

            if (callback == null)
            {
                retVal = "Callback function doesn't exist: " + fname;
            }
            else
            {
                // With no call tree, the whole list is bound to every formal argument of the
                // callback, and a null list makes CallFunction throw its internal error.
                CallFunction(callback, null, param);
            }

            return retVal;
        }

    } // Interpreter
}
