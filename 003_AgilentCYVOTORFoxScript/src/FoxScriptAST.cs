using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using System;
using System.Collections;

namespace Agilent.CYVOTOR.FoxScript
{
    /// <summary>
    /// AST Node with additional tracking functionality. Most nodes will be
    /// of this type (root and leaf nodes included), with one exception being
    /// possibly when an error is encountered during compiling. During error handling
    /// a FoxErrorNode (derived from AST) may be emitted.
    /// </summary>
    public class FoxScriptAST : CommonTree
    {
        /// <summary>
        /// The scope of this node.  For the root node, this will be the global space.
        /// For function nodes, this will be the function name (e.g.,
        /// fib_foo).  For the argument node of type ARGLIST, it is computed
        /// by the compiler/parser and is typically the same as the parent AST (the object
        /// of the function call).
        /// This scope can be set by the parser or by various AST tree manipulation
        /// nodes in the tree parser.
        /// </summary>
        public Scope Scope
        {
            get;
            set;
        }

        public FoxScriptAST(IToken t)
            : base(t)
        {
        }

        /// <summary>
        /// Given a AST node pull out the script text.
        /// </summary>
        /// <param name="lineNumber"></param>
        /// <param name="numBracketingLines"></param>
        /// <returns></returns>
        public string GetScript(int lineNumber, int numBracketingLines)
        {
            StringBuilder resultScript = new StringBuilder();
            IList<ITree> ancestor = this.GetAncestors();
            FoxScriptAST root;
            // is the current node the root of the tree?  if so, go with it, otherwise
            // look at the ancestors and use that as the basis for the offending script portion
            if (ancestor == null)
                root = this;
            else
                root = (FoxScriptAST)ancestor[0];

            string scriptText = root.ToStringTree();

            string rootText = root.ToString();

            return resultScript.ToString();
        }

        /// <summary>
        /// Prints out a subtree as an S-expression (LISP notation)
        /// 
        /// It returns the String in parentheses with space separated
        /// node tokens and their kids also in parens.
        /// The 'nil' node will not print itself, but if it has kids
        /// it will print the subsequent.
        /// 
        ///   '(A (nil A B C) (nil B C))'  yields '(A A B C B C)'
        /// </summary>
        /// <returns></returns>
        override public string ToStringTree()
        {
            if (this.Children == null || this.Children.Count == 0)
            {
                return ToString();
            }
            StringBuilder buf = new StringBuilder();
            if (!IsNil)
            {
                buf.Append(Environment.NewLine + "(");
                buf.Append(ToString());
                buf.Append(' ');
            }
            for (int i = 0; this.Children != null && i < Children.Count; i++)
            {
                ITree t = Children[i];
                if (i > 0)
                {
                    buf.Append(' ');
                }
                buf.Append(t.ToStringTree());
            }
            if (!IsNil)
            {
                buf.Append(")");
            }
            return buf.ToString();
        }
    }

    public class FoxErrorNode : FoxScriptAST {
        public FoxErrorNode( ITokenStream input, IToken start, IToken stop,
               RecognitionException e )
            : base( start ){
            
        }
    }
}

namespace Agilent.CYVOTOR.FoxScript
{
    public class FoxTreeAdaptor : CommonTreeAdaptor
    {
        public FoxTreeAdaptor()
        {
        }

        // Create a FoxScript node, not the default CommonTree
        override public object Create(IToken token)
        {
            return new FoxScriptAST(token);
        }

        override public object DupNode(Object t)
        {
            if (t == null)
            {
                return null;
            }
            return Create(((FoxScriptAST)t).Token);
        }

        override public object ErrorNode(ITokenStream input, IToken start, IToken stop,
                RecognitionException e)
        {
            return new FoxErrorNode(input, start, stop, e);
        }
    }

}
