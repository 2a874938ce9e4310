/*
 * Flag values for Base64 output, where InsertLineBreaks requests line breaks.
 */
using System;

namespace Agilent.CYVOTOR.Utility.Serialization
{
  [Flags]
  public enum Base64FormattingOptions : int
  {
    None = 0,
    InsertLineBreaks = 1,
  }
}
