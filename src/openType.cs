/// <summary>
/// Three values, Default, Scale and Gradient, numbered zero to two in order.
/// </summary>
public enum openType
{
    Default,

    Scale,

    Gradient
}
