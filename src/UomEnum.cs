namespace NorraDex
{
    /// <summary>
    /// Kinds of physical quantity; members take implicit values zero through seven in declared
    /// order.
    /// </summary>
    public enum UomEnum
    {
        Length,
        Volume,
        Area,
        Time,
        Pressure,
        Flow,
        Weight,
        Temperature
    }
}
