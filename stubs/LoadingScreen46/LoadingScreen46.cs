// Stand-in for the LoadingScreen46 plug-in: show() only says that the loading screen is up.
using UnityEngine;

public class LoadingScreen46
{
    public static void show()
    {
        Debug.Log("loading screen up");
    }
}
