namespace Mirero.SaasCore.BillInformations
{
    /// <summary>
    /// Plain data object describing one bill (document) table and the module it belongs to.
    /// </summary>
    public class MgfBillTableInfoDo
    {
        public virtual int Id { get; set; }
        /// <summary>
        /// 模块名称
        /// </summary>
        public virtual string Module { get; set; }
        /// <summary>
        /// 单据标题（界面显示）
        /// </summary>
        public virtual string BillTitle { get; set; }
        /// <summary>
        /// 单据编码
        /// </summary>
        public virtual string BillCode { get; set; }
        /// <summary>
        /// 单据名称
        /// </summary>
        public virtual string BillName { get; set; }
        /// <summary>
        /// 单据类型(M_SCM_SO)
        /// </summary>
        public virtual string BillType { get; set; }
        /// <summary>
        /// 单据表名
        /// </summary>
        public virtual string BillTableName { get; set; } 
    }
}
