using System.Collections.Generic;
using CyleDor.HelpersManager;
using CyleDor.Model;
using Xunit;

namespace CyleDor.Tests
{
    public class SerHelperTests
    {
        [Fact]
        public void LinkMonitorListIsKeptAcrossRuns()
        {
            SeraInfo.LinkWebList = new List<LinkWeb>
            {
                new LinkWeb { MyWebUrl = "http://www.alice-books.com", MyKeyWord = "书店", OtherWebUrl = "http://www.bob-travel.com", OtherKeyWord = "旅游", Statu = "正常", Biaos = 1 }
            };
            SerHelper.SaveAll();
            SeraInfo.LinkWebList = null;

            SerHelper.LoadAll();

            Assert.Single(SeraInfo.LinkWebList);
            LinkWeb kept = SeraInfo.LinkWebList[0];
            Assert.Equal("http://www.bob-travel.com", kept.OtherWebUrl);
            Assert.Equal("旅游", kept.OtherKeyWord);
            Assert.Equal("正常", kept.Statu);
            Assert.Equal(1, kept.Biaos);
        }
    }
}
