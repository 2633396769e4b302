/*
 * Checks that List.Sort orders ArticleEntry items by comm_msg_info.datetime, largest first.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Core.Model;
using Xunit;

public class ArticleModelTests
{
    private static ArticleEntry Entry(long datetime)
    {
        return new ArticleEntry { comm_msg_info = new CommMessageInfo { datetime = datetime } };
    }

    [Fact]
    public void SortPutsTheNewestArticleFirst()
    {
        // The timestamps start unordered (100, 300, 200), so only a real reorder yields 300, 200,
        // 100.
        var model = new BatchArticleModel { list = new List<ArticleEntry> { Entry(100), Entry(300), Entry(200) } };
        model.list.Sort();
        Assert.Equal(new long[] { 300, 200, 100 }, model.list.Select(e => e.comm_msg_info.datetime));
    }
}
