/// <summary>
/// generalinfo Class values; class 1 is a general that a player can own.
/// </summary>
public enum GeneralClass
{
    Class_General = 1,
}
