/*
 * Holds one lock authorization record as five read-write properties, each backed by its own
 * private field with no checks on assignment. New instances start with branch_no as an empty
 * string, the other strings as null, and flow_id as zero.
 */
namespace ServerAdmin
{
    /// <summary>
    ///  加密锁授权情况
    /// </summary>
    public class t_ipad_pos_plukey
    {
        private string _item_no;
        /// <summary>
        /// 加密锁编号
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 服务器端IP
        /// </summary>
        private string _pos_id;
        public string pos_id
        {
            set { _pos_id = value; }
            get { return _pos_id; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        private string _memo;
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 分店编号
        /// </summary>
        private string _branch_no = string.Empty;
        /// <summary>
        /// branch_no is the only string that starts as "" rather than null, so readers can use it
        /// without a null check.
        /// </summary>
        public string branch_no
        {
            get{ return _branch_no;}
            set { _branch_no = value; }
        }
        /// <summary>
        /// 服务器端的流水号
        /// </summary>
        private int _flow_id;
        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
    }

}
