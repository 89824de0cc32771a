/*
 * Reorders a string's characters by the default string comparer applied to each character as a
 * one-character string, so "312" becomes "123".
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    public class StringHelper
    {
        public static string SortString(string input)
        {
            List<char> strList = input.ToList();
            var data = from t in strList
                       select t.ToString() into t
                       orderby t
                       select t;
            return string.Join("", data.ToArray());
        }
    }
}
