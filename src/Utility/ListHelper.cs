/*
 * Builds a list of numbers written as strings.
 */
namespace Utility
{
    using System.Collections.Generic;

    public class ListHelper
    {
        /// <summary>
        /// Covers start through end inclusive, so (1, 3) gives "1", "2", "3" and start greater than
        /// end gives an empty list.
        /// </summary>
        public static List<string> GenSequenceList(int start, int end)
        {
            List<string> list = new List<string>();
            for (int i = start; i <= end; i++)
            {
                list.Add(i.ToString());
            }
            return list;
        }
    }
}
