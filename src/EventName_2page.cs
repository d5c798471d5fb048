/// <summary>
/// Six page-two events, valued zero to five in declaration order.
/// </summary>
public enum EventName_2page
{
    p2_1_木桶,

    p2_2_看到眼睛,

    p2_3_看到尸体,

    p2_4_子弹壳,

    p1_5_指纹,
    
    p2_6_手枪
}
