/// <summary>
/// Five page-seven events, valued zero to four in declaration order.
/// </summary>
public enum EventName_7page
{
    p7_1_尸体,

    p7_2_尸体手套,

    p7_3_工牌,

    p7_4_纸条,

    p4_6_指纹
    
    
}
