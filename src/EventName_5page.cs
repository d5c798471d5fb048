/// <summary>
/// Five page-five events, valued zero to four in declaration order.
/// </summary>
public enum EventName_5page
{

    p4_1_窗户中看到2具尸体,

    p5_2_干瘪的尸体,

    p5_3_水壶,

    p5_4_工牌,
    
    p5_5_指纹
}
