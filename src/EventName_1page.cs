/// <summary>
/// Seven page-one events, valued zero to six in declaration order.
/// </summary>
public enum EventName_1page
{
    p1_开灯,
    
    p1_2_门口血,
    
    p1_3_尸体,

    p1_4_钢刀,

    p1_5_指纹,

    p1_6_工牌,

    /// <summary>
    /// 保洁办公室地面血迹
    /// </summary>
    p1_7_血迹,

}
