using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace IntelligentPlanning
{
    /// <summary>
    /// Readers of the lottery and play configuration shipped with the program
    /// (Config/LotteryConfig.xml next to the executable).
    /// </summary>
    public static partial class Class1
    {
        private static XmlDocument xmlConfig;

        public static string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(Class1).Assembly.Location), "Config", "LotteryConfig.xml");

        private static XmlDocument GetConfigDocument()
        {
            if (xmlConfig == null)
            {
                XmlDocument document = new XmlDocument();
                document.Load(ConfigPath);
                xmlConfig = document;
            }
            return xmlConfig;
        }

        private static XmlNode FindConfigNode(string pSection, string pValue, string pAttribute)
        {
            foreach (XmlNode node in GetConfigDocument().SelectNodes("Config/" + pSection + "/Item"))
            {
                if (node is XmlElement element && element.GetAttribute(pAttribute) == pValue)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// The lottery whose attribute pAttribute is pValue (null if none).
        /// </summary>
        public static XmlNode GetLotteryConfigNode(string pValue, string pAttribute)
        {
            return FindConfigNode("Lottery", pValue, pAttribute);
        }

        /// <summary>
        /// The play (or trend) configuration whose attribute pAttribute is pValue; its children are
        /// the play types, theirs the plays.
        /// </summary>
        public static XmlNode GetSkinConfigNodes(string pValue, string pAttribute)
        {
            return FindConfigNode("Skin", pValue, pAttribute);
        }

        /// <summary>
        /// IDs of all configured lotteries, in file order.
        /// </summary>
        public static List<string> GetConfigLotteryIDList()
        {
            List<string> list = new List<string>();
            foreach (XmlNode node in GetConfigDocument().SelectNodes("Config/Lottery/Item"))
            {
                list.Add(((XmlElement)node).GetAttribute("ID"));
            }
            return list;
        }
    }
}
