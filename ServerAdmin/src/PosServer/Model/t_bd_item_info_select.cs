namespace PosServer.Model
{
    /// <summary>
    /// Booleans start false and strings null, so a new instance adds no extra condition, record
    /// limit or single-number filter.
    /// </summary>
    public class t_bd_item_info_select
    {
        public ItemSelectType SelectType { get; set; }//权限类型NONE, ItemCls, ItemBrand, ItemSupcust
        public string StrSelect { get; set; }//除类型以外的其他权限，多个权限用“,”分割。
        public string StrTransNo { get; set; }//供应商代码或门店代码，如果不传或为空则不限制询价单
        public bool IsSelectWhere { get; set; }//是否指定额外条件
        public string StrWhere { get; set; }//指定额外查询条件
        public bool IsSelectTop { get; set; }//是否限制返回记录数量
        public bool IsSelectSingle { get; set; }//是否只查询一个单号
        //数据权限  NONE：全部 0：门店的   1：自己录入的   2：自己销售的
        public string DataGrantType { get; set; }
        //类型的数据权限
        public string ItemClsDataGrant { get; set; }
        //品牌的数据权限
        public string ItemBrandDataGrant { get; set; }
        //最后的where语句
        public string LastWhereSql { get; set; }
    }
    /// <summary>
    /// NONE is 0, the default, so an unset SelectType means no range limit.
    /// </summary>
    public enum ItemSelectType
    {

        NONE,//不限定范围
        ItemCls,//限定类别
        ItemBrand,//限定品牌
        ItemSupcust//限定供应商
    }
}
