/*
 * Holds the level index, which Host.Build sets from the command line.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public int levelIndex;
}
