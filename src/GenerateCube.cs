/// <summary>
/// Event payload types sent and received through TypeEventSystem.
/// </summary>
public class GameWin
{

}
public class GenerateCube
{
  public int cubeID;
}
public class RefreshMoneny
{
  public int moneny = AlveVioSingle<GameDataManager>.Get.GameData.Moneny;
}

public class BrokenEvent
{

}
