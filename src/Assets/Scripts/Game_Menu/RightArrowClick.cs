/*
 * Pages forward by nine only while CurrentLevels plus nine stays below MAXLevels.
 */
using UnityEngine;

public class RightArrowClick : MonoBehaviour {

public LevelManager LevelMan;

void OnClick()
{
	if(LevelMan.CurrentLevels+9 < LevelMan.MAXLevels)
    {
		LevelMan.ChangeLevels(1);
	}

    
}

}
