// Stand-in for the NGUI plug-in's members that the scripts use: widgets keep their values, nothing is drawn.
// NGUI delivers a click as SendMessage("OnClick") to the clicked object; the host does that.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight;
}

public class UIButton : MonoBehaviour
{
    public Color defaultColor = Color.white;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
