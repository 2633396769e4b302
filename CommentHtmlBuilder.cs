/*
 * Builds an HTML fragment for one comment: the author's logo, nick name, like count and content,
 * then the content of each reply, all framed by fixed pieces taken from StringTable. Every text
 * taken from the comment is HTML-encoded before it is formatted in, while the like count is
 * inserted as a number.
 */
using System.Net;
using System.Text;
using Code.Core.Model;
using static Code.Core.Model.replys;

public sealed class CommentHtmlBuilder
{
	public static string BuildHtml(elected_comments comment)
	{
		StringBuilder stringBuilder = new StringBuilder(StringTable.Get(1012121957));
		stringBuilder.Append(StringTable.Get(1012121924));
		stringBuilder.AppendFormat(StringTable.Get(1012122017), WebUtility.HtmlEncode(comment.logo_url));
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.Append(StringTable.Get(1012121988));
		stringBuilder.Append(StringTable.Get(1012122075));
		stringBuilder.AppendFormat(StringTable.Get(1012125242), WebUtility.HtmlEncode(comment.nick_name));
		stringBuilder.AppendFormat(StringTable.Get(1012125219), comment.like_num);
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.AppendFormat(StringTable.Get(1012125304), WebUtility.HtmlEncode(comment.content));
		// Replies are optional; a null reply, a null list or an empty list adds nothing.
		if (comment.reply != null && comment.reply.reply_list != null && comment.reply.reply_list.Count > 0)
		{
			foreach (replyls item in comment.reply.reply_list)
			{
				stringBuilder.Append(StringTable.Get(1012125295));
				stringBuilder.AppendFormat(StringTable.Get(1012125304), WebUtility.HtmlEncode(item.content));
			}
		}
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.Append(StringTable.Get(1012121993));
		return stringBuilder.ToString();
	}
}
