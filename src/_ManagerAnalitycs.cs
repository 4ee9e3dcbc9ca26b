using UnityEngine;

// Clase usada para manejar el almacenamiento persistente
[System.Serializable]
public class _ManagerAnalitycs
{
    /// <summary>
    /// Serializable store of per-player session and gameplay counters.
    /// </summary>
    public int consecutiveDaysPlaying = 0;
    public int sessionNumber = 0;
    public int dailySessionNumber = 0;
    public float sessionTime = 0;
    public float gameplayTime = 0;
    public int gameplayPlayed = 0;
    public string lastDayPlayed;

    /// <summary>
    /// Sets all counters to zero; lastDayPlayed keeps its current value.
    /// </summary>
    public void LoadDefault()
	{
        consecutiveDaysPlaying = 0;
        sessionNumber = 0;
        dailySessionNumber = 0;
        sessionTime = 0;
        gameplayTime = 0;
        gameplayPlayed = 0;
    }
}
