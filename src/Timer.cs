/*
 * Adds up frame time while active and shows it as minutes and seconds in a text label. The timer
 * starts paused, so ResumeTimer must be called before it counts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Timer : MonoBehaviour
{
    public TextMeshProUGUI timerText;
    private float elapsedTime;
    private bool timerActive;

    public float GetElapsedTime()
    {
        return elapsedTime;
    }

    void Update()
    {
        if (timerActive)
        {
            elapsedTime += Time.deltaTime;
            UpdateTimerDisplay();
        }
    }

    void UpdateTimerDisplay()
    {
        // For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    public void StopTimer()
    {
        timerActive = false;
    }

    public void ResetTimer()
    {
        elapsedTime = 0f;
        PauseTimer();
    }

    public void PauseTimer()
    {
        timerActive = false;
    }

    public void ResumeTimer()
    {
        timerActive = true;
    }
}
