namespace Saas.InnerData
{
    /// <summary>
    /// One process configuration entry.
    /// </summary>
    public interface IMgConf
    {
        string Key { get; }
        string Value { get; }
    }
}
