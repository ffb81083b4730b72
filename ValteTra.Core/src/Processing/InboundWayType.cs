namespace ValteTra.Core.Processing
{
    /// <summary>
    /// The ways of an import channel, as its Way column names them (compared without regard to case).
    /// </summary>
    public enum InboundWayType
    {
        PATH,
        EMAIL,
        HTTP
    }
}
