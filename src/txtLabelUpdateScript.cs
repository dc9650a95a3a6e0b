/*
 * Each frame, fills this object's UILabel with a GameManager score or a saved high score, choosing
 * what to show from the game object's name.
 */
using UnityEngine;

/// <summary>
/// this script sets the txtLabel activities and display.
/// </summary>
public class txtLabelUpdateScript : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        // Names are checked every frame, so renaming an object in the scene changes or blanks what
        // its label shows.
        if (this.gameObject.name.Equals("lblPoints"))
        {
            this.gameObject.GetComponent<UILabel>().text = "Points : " + GameManager.totalPoints;
        }
        else if (this.gameObject.name.Equals("totalScore"))
        {
            this.gameObject.GetComponent<UILabel>().text = "SCORE : " + GameManager.totalPointsSetGet;
        }
        else if (this.gameObject.name.Equals("lblCurrentScore"))
        {
            this.gameObject.GetComponent<UILabel>().text = "Score : " + GameManager.totalPoints;
        }
        else if (this.gameObject.name.Equals("lblHighScore"))
        {
            this.gameObject.GetComponent<UILabel>().text = "High Score : " + GameManager.highestScore;
        }
        // Runs even after a match above, but only names "1" to "10" change the text there.
        setLabel();
    }

    void setLabel()
    {
        for (int i = 1; i <= 10; i++)
        {
            // A name "3" shows PlayerPrefs key highScore2, or 0 when unset.
            if (this.gameObject.name.Equals("" + i))
            {
                // Rank 10 gets single spaces around the colon, ranks 1 to 9 get two.
                if (i == 10)
                    this.gameObject.GetComponent<UILabel>().text = "" + i + " : " + PlayerPrefs.GetInt("highScore" + (i - 1), 0);
                else
                    this.gameObject.GetComponent<UILabel>().text = "" + i + "  :  " + PlayerPrefs.GetInt("highScore" + (i - 1), 0);
            }
        }
    }
}
