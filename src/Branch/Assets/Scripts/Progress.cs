/*
 * Counts game progress in one shared static integer and logs each increase.
 */
using UnityEngine;

public static class Progress
{

    public static int status;

    public static void addStatus()
    {
        status++;
        Debug.Log("Progress: " + status);
    }
}
