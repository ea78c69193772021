using UnityEngine.SceneManagement;

/// <summary>
/// 场景，值为场景的序号
/// </summary>
public enum GameType
{
    LoginScene
}

/// <summary>
/// 场景管理
/// </summary>
public class ScenesMgr : UnitySingleton<ScenesMgr>
{
    public void LoadGame(GameType type)
    {
        SceneManager.LoadScene((int)type);
    }
}
