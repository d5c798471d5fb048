/// <summary>
/// Six page-four events, valued zero to five in declaration order.
/// </summary>
public enum EventName_4page
{

    p4_1_窗户中看到2具尸体,

    /// <summary>
    /// 地上血迹
    /// </summary>
    p4_2_血液轨迹,

    p4_3_捆起来的尸体,

    p4_4_一把刀,

    p4_5_血液,

    p4_6_指纹
    
}
