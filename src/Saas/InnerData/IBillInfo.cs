namespace Saas.InnerData
{
    /// <summary>
    /// Read-only description of one bill (document) table.
    /// </summary>
    public interface IBillInfo
    {
        string Module { get; }
        string BillTitle { get; }
        string BillCode { get; }
        string BillName { get; }
        string BillType { get; }
        string BillTableName { get; }
    }
}
