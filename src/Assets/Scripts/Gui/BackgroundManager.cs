/*
 * Picks a background by build index modulo the texture count. With 5 textures, level 7 gets index
 * 2.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour
{
    public Texture[] Backgrounds;
    public GUITexture ThisBackground;
    void Awake()
    {
        int backgroundIndex = Application.loadedLevel%Backgrounds.Length;
        ThisBackground.texture = Backgrounds[backgroundIndex];

    }
}
