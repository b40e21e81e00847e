/*
 * Holds one description per level; LevelScene fills thirteen of them.
 */
using System;
using UnityEngine;

public class GSF_GameController : MonoBehaviour
{
    [Serializable]
    public class Level
    {
        public string currentLevelDescription;
    }

    // Level 1 is Levels[0].
    public Level[] Levels;
}
