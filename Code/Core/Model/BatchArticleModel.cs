/*
 * Data shapes for a batch of article entries. Each entry has a timestamp, a content URL and an
 * optional nested list of further URLs. Entries compare newest first.
 */
using System;
using System.Collections.Generic;

namespace Code.Core.Model
{
    public class BatchArticleModel
    {
        public List<ArticleEntry> list { get; set; }
    }

    public class ArticleEntry : IComparable<ArticleEntry>
    {
        public CommMessageInfo comm_msg_info { get; set; }

        public AppMessageExtInfo app_msg_ext_info { get; set; }

        public int CompareTo(ArticleEntry other)
        {
            // The operands are swapped, so sorting puts the larger datetime first; for example,
            // 200 sorts before 100. A null other or comm_msg_info throws.
            return other.comm_msg_info.datetime.CompareTo(this.comm_msg_info.datetime);
        }
    }

    public class CommMessageInfo
    {
        public long datetime { get; set; }
    }

    public class AppMessageExtInfo
    {
        public string content_url { get; set; }

        /// <summary>
        /// This is a second level of entries, and each item carries its own content_url.
        /// </summary>
        public List<MultiAppMessageItem> multi_app_msg_item_list { get; set; }
    }

    public class MultiAppMessageItem
    {
        public string content_url { get; set; }
    }
}
