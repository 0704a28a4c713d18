/// <summary>
/// Static references the game's components use to reach one another.
/// </summary>
public class GameBulletinBoard
{
    public static GameRegister GameRegister;
    public static CameraCenter CameraCenter;
    public static GameManager GameManager;
    public static ARUIManager ARUIManager = null;
}
