/*
 * Carries the general message list as one plain string with no further structure.
 */
namespace Code.Core.Model
{
    /// <summary>
    /// 采集接口返回结果
    /// </summary>
    public class WxsJsonModel
    {
        public string general_msg_list { get; set; }
    }
}
