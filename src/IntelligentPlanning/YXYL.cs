/*
 * Returns a fixed key, or a test key when the URL contains "yxtest1".
 */
using System;
using System.Linq;

namespace IntelligentPlanning
{
    public class YXYL : GDYL
    {
        public override string GetKey(string pUrl)
        {
            string str = "YOUR_KEY";
            if (pUrl.Contains("yxtest1"))
            {
                str = "YOUR_TEST_KEY";
            }
            return str;
        }
    }
}
