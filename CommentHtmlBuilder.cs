using System.Net;
using System.Text;
using Code.Core.Model;
using static Code.Core.Model.replys;

public sealed class CommentHtmlBuilder
{
	/// <summary>
	/// Builds HTML for one comment and its replies. Text fields are HTML-encoded; like_num is
	/// inserted unencoded.
	/// </summary>
	public static string BuildHtml(elected_comments a)
	{
		StringBuilder stringBuilder = new StringBuilder(StringTable.Get(1012121957));
		stringBuilder.Append(StringTable.Get(1012121924));
		stringBuilder.AppendFormat(StringTable.Get(1012122017), WebUtility.HtmlEncode(a.logo_url));
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.Append(StringTable.Get(1012121988));
		stringBuilder.Append(StringTable.Get(1012122075));
		stringBuilder.AppendFormat(StringTable.Get(1012125242), WebUtility.HtmlEncode(a.nick_name));
		stringBuilder.AppendFormat(StringTable.Get(1012125219), a.like_num);
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.AppendFormat(StringTable.Get(1012125304), WebUtility.HtmlEncode(a.content));
		// A null reply, null list or empty list all produce the comment without replies.
		if (a.reply != null && a.reply.reply_list != null && a.reply.reply_list.Count > 0)
		{
			foreach (replyls item in a.reply.reply_list)
			{
				stringBuilder.Append(StringTable.Get(1012125295));
				// Replies use the same content format as the comment, so they render alike.
				stringBuilder.AppendFormat(StringTable.Get(1012125304), WebUtility.HtmlEncode(item.content));
			}
		}
		stringBuilder.Append(StringTable.Get(1012121993));
		stringBuilder.Append(StringTable.Get(1012121993));
		return stringBuilder.ToString();
	}
}
