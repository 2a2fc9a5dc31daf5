using System;
using System.Collections.Generic;
using System.IO;
using NetworkSwitch.Apis;
using Xunit;

namespace teacherAssistant.Tests
{
    /// <summary>
    /// All tests share Order.xml beside the test assembly; tests of one class never run in parallel.
    /// </summary>
    public class XMLHelperTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test starts without Order.xml. File.Delete
        /// does not throw when the file is absent.
        /// </summary>
        public XMLHelperTests()
        {
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "Order.xml");
        }

        [Fact]
        public void FirstOrderInAFreshFolderIsListedAndFound()
        {
            XMLHelper.CreateOrderInfo("a", "1", "net");
            XMLHelper.CreateOrderInfo("b", "2", "usb");

            List<string> keys, values;
            XMLHelper.GetOrderInfoList(out keys, out values);
            Assert.Equal(new[] { "a", "b" }, keys);
            Assert.Equal(new[] { "1", "2" }, values);
            Assert.Equal("1", new XMLHelper().GetOrderInfo("a"));
            // A missing key gives an empty string, not null.
            Assert.Equal("", new XMLHelper().GetOrderInfo("missing"));
        }

        [Fact]
        public void DuplicateKeyKeepsItsFirstValue()
        {
            XMLHelper.CreateOrderInfo("a", "1", "net");
            // A second create with an existing key is ignored rather than overwriting.
            XMLHelper.CreateOrderInfo("a", "2", "net");

            List<string> keys, values;
            XMLHelper.GetOrderInfoList(out keys, out values);
            Assert.Equal(new[] { "a" }, keys);
            Assert.Equal("1", new XMLHelper().GetOrderInfo("a"));
        }

        [Fact]
        public void KeyWithBothQuotesIsFoundAndDeleted()
        {
            // Holds both quote characters. Lookup and delete must match it exactly, and deleting
            // it must leave "b".
            const string key = "it's a \"key\"";
            XMLHelper.CreateOrderInfo(key, "1", "net");
            XMLHelper.CreateOrderInfo("b", "2", "net");
            Assert.Equal("1", new XMLHelper().GetOrderInfo(key));

            XMLHelper.DeleteOrderInfo(key);
            Assert.Equal("", new XMLHelper().GetOrderInfo(key));
            Assert.Equal("2", new XMLHelper().GetOrderInfo("b"));
        }

        [Fact]
        public void DeleteByTypeRemovesOnlyThatTypeAndDeleteAllRemovesTheRest()
        {
            XMLHelper.CreateOrderInfo("a", "1", "net");
            XMLHelper.CreateOrderInfo("b", "2", "usb");
            XMLHelper.CreateOrderInfo("c", "3", "net");

            // Two of the three orders are "net", so only "b" remains.
            XMLHelper.DeleteOrderByType("net");
            List<string> keys, values;
            XMLHelper.GetOrderInfoList(out keys, out values);
            Assert.Equal(new[] { "b" }, keys);

            XMLHelper.DeleteAllOrder();
            XMLHelper.GetOrderInfoList(out keys, out values);
            Assert.Empty(keys);
        }
    }
}
