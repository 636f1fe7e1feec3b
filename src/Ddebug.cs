/*
 * Both logging methods have empty bodies, so every message passed to them is discarded.
 */
using UnityEngine;

public class Ddebug : MonoBehaviour
{
    public static void Log(object message)
    {
    }
    public static void LogError(object message)
    {
    }
};
