/*
 * Defines Unidata delimiter characters 250–254 as one-character strings and gets a 1-based field
 * from a delimited string.
 */
using System;

namespace HIPAAUtilities {
  public class Unidata { // carry out compatibility functions with Uvpick:
    //Unidata delimiters:
    public static string STM = Convert.ToChar(250).ToString(StringFunc.EngCulture);
    public static string TM = Convert.ToChar(251).ToString(StringFunc.EngCulture);
    public static string SVM = Convert.ToChar(252).ToString(StringFunc.EngCulture);
    public static string VM = Convert.ToChar(253).ToString(StringFunc.EngCulture);
    public static string AM = Convert.ToChar(254).ToString(StringFunc.EngCulture);

    public static char COLON = ':';

    public static char SEMICOLON = ';';

    public static string Field(string inStr, string delimiter, int position) {

      // The delimiter must be exactly one character, or Convert.ToChar throws. Field("a;b;c", ";",
      // 2) returns "b", and position 0 or 4 returns "".
      string[] str1 = inStr.Split(Convert.ToChar(delimiter));
      if (position > str1.Length || position < 1)  return "";

      return str1[position - 1];
    }

  }
 }
