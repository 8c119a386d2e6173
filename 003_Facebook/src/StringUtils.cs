/*
 * Builds random strings made only of uppercase ASCII letters.
 */
using System;
using System.Text;

public static class StringUtils
{
    public static String RandomString(int length)
    {
        var rand = new System.Random();
        StringBuilder builder = new StringBuilder();
        char ch;
        for (int i = 0; i < length; i++)
        {
            // NextDouble is in [0,1), so 26*x+65 floors to 65–90, which is 'A' to 'Z'.
            ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * rand.NextDouble() + 65)));
            builder.Append(ch);
        }
        return builder.ToString();
    }
}
