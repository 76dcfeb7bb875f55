/*
 * Static helpers for strings: trimming trailing line breaks, splitting text into words, substring
 * tests, removing a first match or spaces, and converting between strings, byte arrays and hex
 * text. Each method works only on its arguments, so no state is shared and calls can come in any
 * order. The hex text written by ByteArrayToHexString can be read back by HexStringToByteArray,
 * because the reader strips the spaces the writer adds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace CALVENIA.TAsync
{
  internal class StringParser
  {
    /// <summary>
    /// A private constructor stops other code from creating instances, so the static members are
    /// reached through the type.
    /// </summary>
    private StringParser()
		{
		}

		/// <summary>
		/// Removes every trailing '\n' and '\r' one at a time, so "ab\r\n" becomes "ab". Line
		/// breaks before the last other character stay.
		/// </summary>
		internal static string RemoveEnd(string source)
    {
      if (source == null)
      {
        throw new ArgumentNullException("source");
      }

      string tempReturn = source;

      if (tempReturn.Length > 0)
      {
        while (tempReturn[tempReturn.Length - 1] == '\n' ||
          tempReturn[tempReturn.Length - 1] == '\r')
        {
          tempReturn = tempReturn.Remove(tempReturn.Length - 1, 1);
          // Without this break the loop condition would index position -1 once input such as
          // "\r\n" has been fully emptied.
          if (tempReturn.Length == 0)
          {
            break;
          }
        }
      }

      return tempReturn;
    }
    /// <summary>
    /// Splits on ',', '=', '\n' and '\r' and drops empty pieces, so "a=1,,b\r\n" gives
    /// {"a","1","b"}.
    /// </summary>
    internal static string[] StringToWords(string str)
		{
			ArrayList strs = new ArrayList();

			string temp = "";
			int i = 0;
			while (i < str.Length)
			{
				while (i < str.Length && str[i] != ',' && str[i] != '=' && str[i] != '\n' && str[i] != '\r')
				{
					temp += str[i];
					++i;
				}
				if (temp.Length > 0)
				{
					strs.Add(temp);
				}
				temp = "";
				// Steps past the delimiter that stopped the inner loop; at the end of the string
				// it simply ends the outer loop.
				++i;
			}

			return (string[]) strs.ToArray(typeof(string));
		}
    /// <summary>
    /// Tests whether any element of strs occurs inside compareStr. An empty element always matches,
    /// since IndexOf("") returns 0.
    /// </summary>
    internal static bool CompareWordStr(string[] strs, string compareStr)
		{
			bool isMatch = false;
			for (int i = 0; i < strs.Length; ++i)
			{
				if(compareStr.IndexOf(strs[i]) >= 0)
				{
					isMatch = true;
					break;
				}
			}
			return isMatch;
		}

		internal static bool SubstringInString(string source, string subString)
    {
      if (subString == null)
      {
        throw new ArgumentNullException("subString");
      }

      if (source == null)
      {
        throw new ArgumentNullException("source");
      }

      // The length checks make an empty source or subString count as no match, even though IndexOf
      // finds "" at 0.
      if (source.IndexOf(subString) != -1 && 
        source.Length != 0 && 
        subString.Length != 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Same rule as the single overload, stopping at the first match, but without its null checks.
    /// </summary>
    internal static bool SubstringInString(string source, string[] subStrings)
    {
      bool doesSubstringExist = false;

      foreach (string subString in subStrings)
      {
        if (source.IndexOf(subString) != -1 && 
          source.Length != 0 && 
          subString.Length != 0)
        {
          doesSubstringExist = true;
          break;
        }
      }
        
      return doesSubstringExist;
    }

    /// <summary>
    /// Each cast keeps only the low 8 bits of the char, so U+0100 becomes 0.
    /// </summary>
    internal static byte[] StringToByte(string str)
    {
      char[] charValues = str.ToCharArray();
      byte[] byteValues = new byte[charValues.Length];
      
      for (int i = 0; i < charValues.Length; ++i)
      {
        byteValues[i] = (byte) charValues[i];
      }

      return byteValues;
    }

    internal static byte[] StringToByte(string str, int byteSize)
    {
      byte[] byteReturn;
      byte[][] tempStorage;
      char[] charStorage = str.ToCharArray(0, str.Length);

      // Element [0] of BitConverter.GetBytes(char) is the low byte on little-endian machines.
      if (byteSize == 1)
      {
        byteReturn = new byte[str.Length];
        tempStorage = new byte[str.Length][];

        for (int i = 0; i < charStorage.Length; ++i)
        {
          tempStorage[i] = BitConverter.GetBytes(charStorage[i]);
          byteReturn[i] = tempStorage[i][0];
        }
      }
      else if (byteSize == 2)
      {
        // Writes both bytes of each char in BitConverter order, with k moving by 2, so on
        // little-endian "A" gives {0x41, 0x00}.
        byteReturn = new byte[str.Length * 2];
        tempStorage = new byte[str.Length * 2][];
        int k = 0;

        for (int i = 0; i < charStorage.Length; ++i)
        {
          tempStorage[i] = BitConverter.GetBytes(charStorage[i]);

          for (int j = 0; j < tempStorage[i].Length; ++j)
          {
            byteReturn[k + j] = tempStorage[i][j];
          }

          k = k + 2;
        }
      }
      else
      {
        throw new ArgumentException("Invalid value in byteSize, valid is 1 or 2", "byteSize");
      }
      return byteReturn;
    }

    internal static string RemoveFromString(string sourceString, string removeString)
    {
      if (removeString == null)
      {
        throw new ArgumentNullException("removeString");
      }

      if (sourceString == null)
      {
        throw new ArgumentNullException("sourceString");
      }

      // Only the first occurrence is removed. When removeString is absent the source is returned
      // unchanged.
      string output = sourceString;
      // An empty removeString is found at index 0, and Remove(0, 0) then returns the source
      // unchanged.
      int indexRemove = sourceString.IndexOf(removeString);

      if (indexRemove >= 0)
      {
        int lengthRemove = removeString.Length;
        if (removeString.Length > (sourceString.Length - indexRemove))
        {
          lengthRemove = sourceString.Length - indexRemove;
        }

        output = sourceString.Remove(indexRemove, lengthRemove);
      }

      return output;
    }

    /// <summary>
    /// Only the ' ' character is dropped. Tabs and other whitespace stay.
    /// </summary>
    internal static string RemoveSpaces(string strWithSpaces)
    {
      if (strWithSpaces == null)
      {
        throw new ArgumentNullException("strWithSpaces");
      }

      StringBuilder sb = new StringBuilder();

      foreach (char c in strWithSpaces)
      {
        if (c != ' ')
        {
          sb.Append(c);
        }
      }

      return sb.ToString();
    }

    private byte[] HexStringToByteArray(string s)
    {
      // Separators are stripped before pairs of digits are parsed in base 16, so "0A-ff" gives
      // {0x0A, 0xFF}.
      s = s.Replace(" ", "");
      s = s.Replace(",", "");
      s = s.Replace(";", "");
      s = s.Replace("-", "");

      // Is the string a valid length?
      if ((s.Length % 2) > 0)
        throw new ArgumentException("The string is not a valid byte array", "s");

      // Create an array to store our data
      byte[] abyte = new byte[s.Length / 2];

      // Convert the string
      for (int i = 0; i < s.Length; i += 2)
        abyte[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);

      // Return the bytes
      return abyte;
    }

    /// <summary>
    /// Writes each byte as two uppercase hex digits followed by a space, so {0x0A, 0xFF} becomes
    /// "0A FF " with a trailing space.
    /// </summary>
    private string ByteArrayToHexString(byte[] data)
    {
      // Create a string builder
      System.Text.StringBuilder sb = new System.Text.StringBuilder(data.Length * 3);

      // Loop through the array
      foreach (byte b in data)
        sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));

      // Return the final string
      return sb.ToString().ToUpper();
    }
  }
}
