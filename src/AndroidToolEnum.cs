/// <summary>
/// The rewarded-video types: AndroidTool sends the number to the Android side as a string.
/// </summary>
public enum AndroidToolEnum
{
    None,
    LockHard,
    LockGun,
    AddHealth,
    LockPerson,
    AddCoins
}
