/// <summary>
/// Four page-six events, valued zero to three in declaration order.
/// </summary>
public enum EventName_6page
{
    p6_1_一具尸体,

    p6_2_绳子,

    p6_3_工牌,
    
    p6_4_血液
}
