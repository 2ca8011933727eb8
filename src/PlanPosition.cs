/// <summary>
/// Four values, numbered 0 to 3 in declaration order.
/// </summary>
public enum PlanPosition
{
    Plan1,
    Plan2,
    Plan3,
    Plan4
}
