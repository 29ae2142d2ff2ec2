using UnityEngine;

/// <summary>
/// The menu scene's panels; the scene's buttons open them.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager menuMan;
    public GameObject mainMenu;
    public GameObject newGameMenu;
    public GameObject ShopCanvas;

    void Awake()
    {
        menuMan = this;
    }
}
