using UnityEngine;

public class reData
{
    /// <summary>
    /// Deletes all saved progress: PlayerPrefs and SQLManager's rows.
    /// </summary>
    public static void clearAllData()
    {
        PlayerPrefs.DeleteAll();
        SQLManager.GetInstance().DeleteAll();
    }
}
