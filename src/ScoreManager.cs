/*
 * Keeps one running score and shows it in a TextMeshPro label. The first instance to wake becomes
 * the static instance, and any later copy destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    [SerializeField] private TextMeshProUGUI scoreText;

    private int m_score = 0;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            scoreText.text = "Score: " + m_score;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public int getScore()
    {
        return m_score;
    }

    public void AddScore(int amount)
    {
        m_score += amount;
        UpdateScoreUI();
    }



    private void UpdateScoreUI()
    {
        // The null check lets score changes still count when no label is assigned.
        if (scoreText != null)
        {
            scoreText.text = "Score: " + m_score;
        }
    }

    public void ResetScore()
    {
        m_score = 0;
        UpdateScoreUI();
    }
}
