namespace Saas.InnerData.ProcessConfiguration.Services.Share
{
    /// <summary>
    /// A stored process configuration row.
    /// </summary>
    public interface IMgfConfiguration : IMgConf
    {
    }
}
