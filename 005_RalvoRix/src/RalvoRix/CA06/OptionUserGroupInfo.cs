/*
 * Two plain holders, one for work groups and one for shifts, each carrying a user ID, a code and a
 * display name. The constructors differ only in which of these they fill.
 */
namespace RalvoRix.CA06
{
    /// <summary>
    /// 班组：既用于班组表（编码-名称），也用于用户保存的选择（用户-编码）。
    /// </summary>
    public class OptionUserGroupInfo
    {
        public string UserID { get; set; }
        public string UserGroup { get; set; }
        public string UserGroupName { get; set; }

        public OptionUserGroupInfo()
        {
        }

        /// <summary>
        /// Leaves UserGroupName null, the shape used for a user's saved choice.
        /// </summary>
        public OptionUserGroupInfo(string userID, string userGroup)
        {
            UserID = userID;
            UserGroup = userGroup;
        }

        /// <summary>
        /// Chains to the two-argument constructor, then adds the name, so all three properties end
        /// up set.
        /// </summary>
        public OptionUserGroupInfo(string userID, string userName, string userGroup, string userGroupName)
            : this(userID, userGroup)
        {
            UserGroupName = userGroupName;
        }
    }

    /// <summary>
    /// 班次：既用于班次表（编码-名称），也用于用户保存的选择（用户-编码）。
    /// </summary>
    public class OptionUserOrderInfo
    {
        public string UserID { get; set; }
        public string UserOrder { get; set; }
        public string UserOrderName { get; set; }

        public OptionUserOrderInfo()
        {
        }

        /// <summary>
        /// Works like the group constructors: UserOrderName stays null here and is filled only by
        /// the longer overload.
        /// </summary>
        public OptionUserOrderInfo(string userID, string userOrder)
        {
            UserID = userID;
            UserOrder = userOrder;
        }

        public OptionUserOrderInfo(string userID, string userName, string userOrder, string userOrderName, string orderTime = "")
            : this(userID, userOrder)
        {
            UserOrderName = userOrderName;
        }
    }
}
