using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace NetworkSwitch.Apis
{
    public class XMLHelper
    {
        /// <summary>
        /// BaseDirectory ends with a separator, so the order file sits next to the executable.
        /// </summary>
        private static string xmlFile = AppDomain.CurrentDomain.BaseDirectory + "Order.xml";

        /// <summary>
        /// Quotes a string as an XPath literal so keys containing quotes still match. Examples:
        /// it's becomes "it's", and a'b"c becomes concat('a',"'",'b"c'). Null becomes '', which
        /// matches only an empty key.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null)
            {
                return "''";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Adds one OrderInfo with key, value and type under the root element. Any exception is
        /// only written to the console.
        /// </summary>
        public static void CreateOrderInfo(string key, string value,string type)
        {
            try
            {
                if (File.Exists(xmlFile))
                {
                    var doc = new XmlDocument();
                    doc.Load(xmlFile);

                    var root = doc.DocumentElement;

                    var orderNode = doc.CreateElement("OrderInfo");

                    var keyNode = doc.CreateElement("key");
                    keyNode.InnerText = key;

                    var valueNode = doc.CreateElement("value");
                    valueNode.InnerText = value;

                    var typeNode = doc.CreateElement("type");
                    typeNode.InnerText = type;


                    // An existing key keeps its first entry and old value, so a duplicate key is
                    // ignored. The file is still saved.
                    var selectNode = doc.SelectSingleNode("//OrderInfo[key=" + XPathLiteral(key) + "]");
                    if (selectNode == null)
                    {
                        orderNode.AppendChild(keyNode);

                        orderNode.AppendChild(valueNode);

                        orderNode.AppendChild(typeNode);

                        root.AppendChild(orderNode);
                    }
                    doc.Save(xmlFile);
                }
                else
                {
                    var doc = new XmlDocument();

                    var dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);

                    doc.AppendChild(dec);

                    var root = doc.CreateElement("Config");

                    doc.AppendChild(root);

                    doc.Save(xmlFile);

                    // The order itself is then added to the new file.
                    CreateOrderInfo(key, value, type);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Keys and values are collected into two separate lists and paired only by index. That
        /// holds because CreateOrderInfo always writes exactly one key and one value per OrderInfo.
        /// Type is not returned.
        /// </summary>
        public static void GetOrderInfoList(out List<string> key, out List<string> value)
        {
            key = new List<string>();

            value = new List<string>();

            if (File.Exists(xmlFile))
            {
                var doc = new XmlDocument();

                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception)
                {

                }

                var xmlNodeList = doc.GetElementsByTagName("OrderInfo");

                //获取所有自动添加的OrderInfo节点
                if (xmlNodeList != null && xmlNodeList.Count > 0)
                {
                    foreach (XmlNode nd in xmlNodeList)
                    {
                        //使用for each便利子节点
                        foreach (XmlNode node in nd.ChildNodes)
                        {
                            if (node.Name == "key")
                            {
                                key.Add(node.InnerText);
                            }
                            if (node.Name == "value")
                            {
                                value.Add(node.InnerText);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no file yet, an empty Config document is written and both lists come back
                // empty.
                var doc = new XmlDocument();

                var dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);

                doc.AppendChild(dec);

                var root = doc.CreateElement("Config");

                doc.AppendChild(root);

                doc.Save(xmlFile);
            }
        }




        /// <summary>
        /// Returns "" when the file or key is missing. Only the first matching OrderInfo is read.
        /// </summary>
        public string GetOrderInfo(string key)
        {
            string val = "";

            if (File.Exists(xmlFile))
            {
                var doc = new XmlDocument();

                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception)
                {

                }
                var selectNode = doc.SelectSingleNode("//OrderInfo[key=" + XPathLiteral(key) + "]");
                if (selectNode != null)
                {
                    foreach (XmlNode node in selectNode.ChildNodes)
                    {
                        //使用for each便利子节点
                        if (node.Name == "value")
                        {
                            // If an entry held several value children, the last one would win.
                            val = node.InnerText;
                        }
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// The file is rewritten only when at least one OrderInfo exists.
        /// </summary>
        public static void DeleteAllOrder()
        {
            if (File.Exists(xmlFile))
            {
                var doc = new XmlDocument();

                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception)
                {

                }
                var root = doc.DocumentElement;

                var selectNode = doc.SelectSingleNode("//OrderInfo");
                if (selectNode != null)
                {
                    var selectNodes = root.SelectNodes("//OrderInfo");
                    foreach (XmlNode nd in selectNodes.Cast<XmlNode>().ToList())//遍历所选节点，先取全，再删除
                    {
                        // RemoveChild on the root works because CreateOrderInfo always appends
                        // OrderInfo directly under the root.
                        root.RemoveChild(nd);//删除指定节点
                    }
                    doc.Save(xmlFile);
                }
            }
        }
        /// <summary>
        /// Removes every entry whose key text equals the given key exactly.
        /// </summary>
        public static void DeleteOrderInfo(string key)
        {
            if (File.Exists(xmlFile))
            {
                var doc = new XmlDocument();

                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception)
                {

                }
                var root = doc.DocumentElement;

                var selectNode = doc.SelectSingleNode("//OrderInfo[key=" + XPathLiteral(key) + "]");
                if (selectNode != null)
                {
                    var selectNodes = root.SelectNodes("//OrderInfo[key=" + XPathLiteral(key) + "]");
                    foreach (XmlNode nd in selectNodes.Cast<XmlNode>().ToList())//遍历所选节点，先取全，再删除
                    {
                        root.RemoveChild(nd);//删除指定节点
                    }

                    doc.Save(xmlFile);
                }
            }
        }
        /// <summary>
        /// Matches on the type child, so one call can drop entries with many different keys.
        /// </summary>
        public static void DeleteOrderByType(string type)
        {
            if (File.Exists(xmlFile))
            {
                var doc = new XmlDocument();

                try
                {
                    doc.Load(xmlFile);
                }
                catch (Exception)
                {

                }
                var root = doc.DocumentElement;

                var selectNode = doc.SelectSingleNode("//OrderInfo[type=" + XPathLiteral(type) + "]");
                if (selectNode != null)
                {
                    var selectNodes = root.SelectNodes("//OrderInfo[type=" + XPathLiteral(type) + "]");
                    foreach (XmlNode nd in selectNodes.Cast<XmlNode>().ToList())//遍历所选节点，先取全，再删除
                    {
                        root.RemoveChild(nd);//删除指定节点
                    }
                    doc.Save(xmlFile);
                }
            }
        }

    }
}
