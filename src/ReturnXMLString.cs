using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CalmeDor
{
    /// <summary>
    /// 类名：ReturnXMLString
    /// 类作用：从程序目录下的Messages.xml读取提示文字
    /// </summary>
    public class ReturnXMLString
    {
        static readonly string MessagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Messages.xml");

        /// <summary>
        /// The text of the String element whose Key is key; an unknown key gives an empty string.
        /// </summary>
        public static string GetXMLString(string key)
        {
            XElement item = XDocument.Load(MessagePath).Root.Elements("String").FirstOrDefault(e => (string)e.Attribute("Key") == key);
            return item == null ? string.Empty : item.Value;
        }
    }
}
