/*
 * Encodes a byte array as base 64 text with the standard alphabet, with optional CRLF line breaks.
 * GetBase64StringLen predicts the exact output length so the StringBuilder is sized once.
 * ToBase64String then turns each 3-byte group into four table characters and pads the final short
 * group.
 */
using System;
using System.Text;

namespace Agilent.CYVOTOR.Utility.Serialization
{
  // Summary:
  //     Encodes byte arrays as base 64 text.
  internal static class Base64
  {
    private const int LineFeedBreak = 76;
    /// <summary>
    /// Index 64 holds the padding character that fills short final groups.
    /// </summary>
    private const string base64Table = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=";
    /// Summary:
    ///     Converts an 8-bit unsigned integer array to its equivalent String representation
    ///     encoded with base 64 digits.
    ///
    /// Parameters:
    ///   inArray:
    ///     An array of 8-bit unsigned integers.
    public static string ToBase64String(byte[] inArray, Base64FormattingOptions options)
    {
      if (inArray == null)
      {
        throw new ArgumentNullException("inArray");
      }
      int inBufLen = inArray.Length;
      int base64StringLen = GetBase64StringLen(inBufLen, options);
      StringBuilder stringBuilder = new StringBuilder(base64StringLen);
      // lineLength counts the characters written since the last break.
      bool insertLineBreaks = (options & Base64FormattingOptions.InsertLineBreaks) == Base64FormattingOptions.InsertLineBreaks;
      int lineLength = 0;
      // Each pass uses up to three bytes and always emits four characters. For example, 0x4D 0x61
      // takes the two-byte branch: 0x4D >> 2 = 19 gives T, (0x4D << 4 & 63) | (0x61 >> 4) = 16 | 6
      // = 22 gives W, and 0x61 << 2 & 63 = 4 gives E. One pad follows, giving TWE=.
      for (int i = 0; i < inBufLen; i += 3)
      {
        int bytesLeft = inBufLen - i;
        if (bytesLeft >= 3)
        {
          stringBuilder.Append(base64Table[inArray[i] >> 2 & 63]);
          stringBuilder.Append(base64Table[inArray[i] << 4 & 63 | inArray[i + 1] >> 4 & 63]);
          stringBuilder.Append(base64Table[inArray[i + 1] << 2 & 63 | inArray[i + 2] >> 6 & 63]);
          stringBuilder.Append(base64Table[inArray[i + 2] & 63]);
          lineLength += 4;
          // A break follows every 76 characters, which is 57 input bytes. It is added only when
          // more than these three bytes remained, so the text never ends with a break.
          if (insertLineBreaks && lineLength % LineFeedBreak == 0 && bytesLeft > 3)
          {
            stringBuilder.Append('\r');
            stringBuilder.Append('\n');
            lineLength = 0;
          }
        }
        else if (bytesLeft == 2)
        {
          stringBuilder.Append(base64Table[inArray[i] >> 2 & 63]);
          stringBuilder.Append(base64Table[inArray[i] << 4 & 63 | inArray[i + 1] >> 4 & 63]);
          stringBuilder.Append(base64Table[inArray[i + 1] << 2 & 63]);
          stringBuilder.Append(base64Table[64]);
        }
        else if (bytesLeft == 1)
        {
          stringBuilder.Append(base64Table[inArray[i] >> 2 & 63]);
          stringBuilder.Append(base64Table[inArray[i] << 4 & 63]);
          stringBuilder.Append(base64Table[64]);
          stringBuilder.Append(base64Table[64]);
        }
      }
      return stringBuilder.ToString();
    }

    private static int GetBase64StringLen(int inBufLen, Base64FormattingOptions options)
    {
      // Counts three-byte groups, rounding a partial group up, at four characters per group. Empty
      // input gives 0.
      int fullGroups = inBufLen / 3;
      int partialGroup;
      if (inBufLen % 3 == 0)
      {
        partialGroup = 0;
      }
      else
      {
        partialGroup = 1;
      }
      int charCount = (fullGroups + partialGroup) * 4;
      if (charCount == 0)
      {
        return 0;
      }
      if ((options & Base64FormattingOptions.InsertLineBreaks) == Base64FormattingOptions.InsertLineBreaks)
      {
        // Allows one CRLF per full 76-character line, except after the last line. 57 bytes give 76
        // characters and no break. 58 bytes give 80 characters plus 2, which is 82 and matches
        // what ToBase64String writes.
        int lineBreaks = charCount / LineFeedBreak;
        if (charCount % LineFeedBreak == 0)
        {
          lineBreaks--;
        }
        charCount += lineBreaks * 2;
      }
      return charCount;
    }
  }
}
