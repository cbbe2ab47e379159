using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SyriMex.BusinessManager;
using Xunit;

namespace CyleDor.Tests
{
    public class WebInfoTests
    {
        [Fact]
        public void UpdateReadsTheSiteFigures()
        {
            Assert.Equal("5", WebInfoManager.Get360SL("www.alice-books.com"));
            Assert.Equal("6", WebInfoManager.BaiduShoulu("www.alice-books.com"));
            Assert.Equal("2", WebInfoManager.GetAiZhanBRIndex("www.alice-books.com"));
            Assert.Equal("1", WebInfoManager.GetZhanZBRIndex("www.alice-books.com"));
            Assert.Equal("3", WebInfoManager.GetGooglePR("www.alice-books.com"));
            Assert.Equal("3", WebInfoManager.GetDcLinkIndex("www.alice-books.com"));
            Assert.Equal(1, WebInfoManager.GetBaiduSLIsNo("www.alice-books.com"));
            Assert.Equal("4", WebInfoManager.GetBackLinkSum("www.alice-books.com"));
        }

        [Fact]
        public void IndexedWithoutSnapshotOrNotIndexed()
        {
            // 2 is indexed without a snapshot and 0 is not indexed. 1 is the plain indexed case.
            Assert.Equal(2, WebInfoManager.GetBaiduSLIsNo("http://www.bob-travel.com/news/"));
            Assert.Equal(0, WebInfoManager.GetBaiduSLIsNo("http://www.carol-tech.com/news/"));
        }

        [Fact]
        public void LinkChecksSeeTheHomePageLinks()
        {
            Assert.True(WebInfoManager.GetIsNoLink("www.alice-books.com", "www.bob-travel.com"));
            Assert.False(WebInfoManager.GetIsNoLink("www.frank-blog.net", "www.carol-tech.com"));
            Assert.Equal(1, WebInfoManager.GetWebLinkIsNoLink("http://www.carol-tech.com", "http://www.frank-blog.net"));
            Assert.Equal(0, WebInfoManager.GetWebLinkIsNoLink("http://www.frank-blog.net", "http://www.carol-tech.com"));
            // The link check has three outcomes. This host gives 2.
            Assert.Equal(2, WebInfoManager.GetWebLinkIsNoLink("http://www.nowhere-site.com", "http://www.carol-tech.com"));
        }

        [Fact]
        public void BaiduCountsByDateWindow()
        {
            Assert.Equal("1", WebInfoManager.GetBaiduSLDay("www.alice-books.com"));
            Assert.Equal("3", WebInfoManager.GetBaiduSLWeek("www.alice-books.com"));
            Assert.Equal("4", WebInfoManager.GetBaiduSLMonth("www.alice-books.com"));
        }

        [Fact]
        public void OtherEnginesCountTheirOwnPages()
        {
            Assert.Equal("5", WebInfoManager.GetSougouSL("www.alice-books.com"));
            Assert.Equal("4", WebInfoManager.GetSosoSL("www.alice-books.com"));
        }

        [Fact]
        public void DomainCountsPagesNamingTheDomain()
        {
            Assert.Equal("11", WebInfoManager.GetBaiduDoaminInfo("www.alice-books.com"));
            Assert.Equal("10", WebInfoManager.Get360DomainInfo("www.alice-books.com"));
            Assert.Equal("10", WebInfoManager.GetSougouDomainInfo("www.alice-books.com"));
        }

        [Fact]
        public void KeywordRankFollowsSiteWeights()
        {
            Assert.Equal("2", WebInfoManager.GetBaiduRank("www.bob-travel.com", "旅游"));
            Assert.Equal("2", WebInfoManager.Get360Rank("www.bob-travel.com", "旅游"));
            // Beyond the range searched, each engine gives its own cap text: ">100名" here, ">50名"
            // for 360.
            Assert.Equal(">100名", WebInfoManager.GetBaiduRank("www.alice-books.com", "旅游"));
            Assert.Equal(">50名", WebInfoManager.Get360Rank("www.alice-books.com", "旅游"));
        }

        [Fact]
        public void KeywordRankOnTheSecondPageCountsFrom51()
        {
            // 54 sites of higher weight share the keyword for this test, so the target comes 55th.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/data.json");
            // The unmodified text is kept so the finally block can write it back and later tests
            // see the seeded data.
            string seed = File.ReadAllText(path);
            JObject data = JObject.Parse(seed);
            // 55 sites, rank0 to rank54. rank0 has weight 1 and the other 54 have weight 9, so 54
            // sites outrank it and it comes 55th.
            for (int i = 0; i <= 54; i++)
            {
                JObject page = new JObject { ["path"] = "/", ["days_ago"] = 1 };
                data["sites"]["www.rank" + i + ".com"] = new JObject { ["aizhan_br"] = i == 0 ? 1 : 9, ["keywords"] = new JArray("排名测试"), ["pages"] = new JArray(page) };
            }
            try
            {
                // The lookups read this file at call time, so the added sites count only while the
                // file holds them.
                File.WriteAllText(path, data.ToString());
                Assert.Equal("55", WebInfoManager.GetBaiduRank("www.rank0.com", "排名测试"));
            }
            finally
            {
                File.WriteAllText(path, seed);
            }
        }

        [Fact]
        public void RelatedKeywordsCarryIndexAndCount()
        {
            List<ChinaToolKeyInfo> list = WebInfoManager.BaiduIndex("旅游");

            // The order is the one the lookup returns and is not sorted. The exact keyword is
            // second.
            Assert.Equal(new[] { "旅游美食", "旅游", "旅游攻略", "旅游摄影" }, list.Select(k => k.keytrue));
            Assert.Equal("3", list[1].index);
            Assert.Equal("7", list[1].bdslsum);
        }

        [Fact]
        public void HostShownForKeywordIsTheTopSite()
        {
            Assert.Equal("www.dan-food.com", WebInfoManager.GetHostUrl("旅游"));
        }

        [Fact]
        public void HomePageKeywordsAndOwnLinks()
        {
            Assert.Equal(new[] { "图书", "二手书", "读书笔记" }, WebInfoManager.GetWzKey("www.alice-books.com"));
            Assert.Equal(new[] { "http://www.alice-books.com/news/", "http://www.alice-books.com/books/1.html", "http://www.alice-books.com/about.html" },
                WebInfoManager.GetWangZhanUrl("http://www.alice-books.com", new List<string> { ".html" }));
        }

        [Fact]
        public void AlexaRankAndDomainAge()
        {
            Assert.Equal("856321", WebInfoManager.GetAlexaIndex("www.alice-books.com"));
            // A site with no rank gives "0".
            Assert.Equal("0", WebInfoManager.GetAlexaIndex("www.eve-photo.com"));
            Assert.Equal("2011-05-20", WebInfoManager.GetAgeIndex("www.alice-books.com"));
        }
    }
}
