/// <summary>
/// Five page-three events, valued zero to four in declaration order.
/// </summary>
public enum EventName_3page
{
    p3_1_厨师尸体,

    p3_3_一锅有毒食物,

    p3_4_厨师手里的毒药,

    p3_6_液体版,

    p3_7_航海日记
    
}
