/*
 * Data shapes for comments. Each selected comment holds a nickname, logo URL, text, like count and
 * a reply holder whose list carries reply texts.
 */
using System.Collections.Generic;

namespace Code.Core.Model
{
    public class CommentModel
    {
        public List<elected_comments> elected_comment { get; set; }
    }

    public class elected_comments
    {
        public string nick_name { get; set; }

        public string logo_url { get; set; }

        public string content { get; set; }

        public int like_num { get; set; }

        public replys reply { get; set; }


    }

    public class replys
    {
        public List<replyls> reply_list { get; set; }

        /// <summary>
        /// This type is nested, so outside code names it replys.replyls.
        /// </summary>
        public class replyls
        {
            public string content { get; set; }
        }
    }
}
