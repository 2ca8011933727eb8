/// <summary>
/// Eight values, numbered 0 to 7 in declaration order.
/// </summary>
public enum PlayerNum
{
    PlayerNum1,
    PlayerNum2,
    PlayerNum3,
    PlayerNum4,
    PlayerNum5,
    PlayerNum6,
    PlayerNum7,
    PlayerNum8
}
