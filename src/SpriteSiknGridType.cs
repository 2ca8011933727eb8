/// <summary>
/// Eight values, numbered 0 to 7 in declaration order.
/// </summary>
public enum SpriteSiknGridType
{
    Sikn1,
    Sikn2,
    Sikn3,
    Sikn4,
    Sikn5,
    Sikn6,
    Sikn7,
    Sikn8
}
