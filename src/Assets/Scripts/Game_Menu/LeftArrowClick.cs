/*
 * Steps the level grid back one page unless the offset is already 0.
 */
using UnityEngine;

public class LeftArrowClick : MonoBehaviour {

public LevelManager LevelMan;

    void OnClick()
    {
        if(LevelMan.CurrentLevels != 0)
        {
            LevelMan.ChangeLevels(-1);
        }
    }
}
